/*
 * Shows a call input control for group and cost center in a split button's drop-down, and keeps
 * that drop-down open against stray clicks until the control's call button is used or the button
 * is hidden. A single allowClose flag is shared by the click, visibility and closing handlers. It
 * decides whether a close caused by a click elsewhere in the app or on an item is let through.
 * Other close reasons are never cancelled here. Init supplies the call type and controllers and
 * adds the control, and the control's call is refreshed each time the drop-down is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.ToolStrips
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  internal class CallWithGroupAndCostcenterToolStripButton : ToolStripSplitButton
  {
    private readonly ToolstripCallWithGroupAndCostcenter callWithGroupAndCostcenter;
    /// <summary>
    /// Set just before this class closes the drop-down itself. The closing handler resets it after
    /// one AppClicked or ItemClicked close attempt.
    /// </summary>
    private bool allowClose;

    public CallWithGroupAndCostcenterToolStripButton()
    {
    
      callWithGroupAndCostcenter = new ToolstripCallWithGroupAndCostcenter();
      
    

      DropDown = new ToolStripDropDown();
      DropDown.Items.Clear();
      AutoSize = true;
      callWithGroupAndCostcenter.ButtonCallClick += HandleButtonCallClick;
      VisibleChanged += HandleVisibleChanged;
      DropDown.Closing += HandleClosing;
    }

    private void HandleButtonCallClick(object sender, EventArgs args)
    {
      allowClose = true;
      DropDown.Close();
    }

    private void HandleVisibleChanged(object sender, EventArgs e)
    {
      // Acts only when the button has become hidden while its drop-down is still shown, so the
      // drop-down does not stay open without its button.
      if (Visible || !DropDown.Visible) return;
      allowClose = true;
      DropDown.Close();

    }

    private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs e)
    {
      switch (e.CloseReason)
      {
        case ToolStripDropDownCloseReason.AppClicked:
        case ToolStripDropDownCloseReason.ItemClicked:
          // Example: a click outside while allowClose is false cancels the close. After the call
          // button sets the flag to true, the same click-caused close goes through. Either way the
          // flag falls back to false.
          if (!allowClose)
          {
            e.Cancel = true;
          }
          allowClose = false;
          break;
        default:
          
          break;
      }
      
    }

    internal void Init(CallWithGroupAndCostcenterControl.CallType calltype, StateController stateController,
                       ConfigController configController)
    {
      try
      {

        // If the control's Init throws, the error is logged and the control is never added, which
        // leaves the drop-down empty.
        callWithGroupAndCostcenter.Init(calltype, stateController, configController);
        callWithGroupAndCostcenter.Visible = true;
        DropDown.Items.Add(callWithGroupAndCostcenter);

      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    internal void SetCall()
    {
      try
      {
        callWithGroupAndCostcenter.SetCall();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    [Description("Größe des Codierungs-Controls")]
    [Category("Layout")]
    [UsedImplicitly]
    public Size CallWithGroupAndCostcenterInputSize
    {
      get { return callWithGroupAndCostcenter.CallWithGroupAndCostcenterControlInputSize; }

      set { callWithGroupAndCostcenter.CallWithGroupAndCostcenterControlInputSize = value; }
    }


    
    internal void SetBackColor(Color backColor)
    {
      callWithGroupAndCostcenter.SetBackColor(backColor);
    }

    protected override void OnDropDownShow(EventArgs e)
    {
      // Refreshes the control's call each time, before the base class shows the drop-down.
      callWithGroupAndCostcenter.SetCall();
      base.OnDropDownShow(e);
    }

  }
}
