/*
 * Hosts a guideline control in a split button's drop-down. Init hands the control the call
 * dispatcher and guideline controller and adds it to the drop-down. The constructor subscribes to
 * the drop-down's opening and opened events: opening shrinks the control to the monitor's working
 * area, and opened gives it focus. Clear closes the drop-down, disposes the control and
 * unsubscribes, after which the button no longer reacts to its drop-down.
 */
using AgentClient.App.Controls;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AgentClient.App.ToolStrips
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  internal class GuidelineToolStripButton : ToolStripSplitButton
  {
    private readonly ToolStripGuidelineControl toolStripGuidelineControl;

    internal GuidelineToolStripButton()
    {

      // The control is built once here. Init only configures it, so the same instance lives until
      // Clear disposes it.
      toolStripGuidelineControl = new ToolStripGuidelineControl();
      toolStripGuidelineControl.Margin = new Padding(0);
      toolStripGuidelineControl.Padding = new Padding(0);
      DropDown = new ToolStripDropDown();
      DropDown.Items.Clear();
      AutoSize = true;
      RegisterEventHandler();
    }

    /// <summary>
    /// Passed through to the hosted control. The opening handler can lower it, and the lowered
    /// value persists.
    /// </summary>
    internal Size GuidelineSize
    {
      get { return toolStripGuidelineControl.GuidelineSize; }
      set { toolStripGuidelineControl.GuidelineSize = value; }
    }

    internal void Init(IAcdCallDispatcher callDispatcher, IGuidelineController guidelineController)
    {
      toolStripGuidelineControl.Init(callDispatcher, guidelineController);
      DropDown.Items.Add(toolStripGuidelineControl);
    }

    private void RegisterEventHandler()
    {
      DropDown.Opening += HandleDropDownOpening;
      DropDown.Opened += HandleDropDownOpened;
    }

    private void DeregisterEventHandler()
    {
      DropDown.Opening -= HandleDropDownOpening;
      DropDown.Opened -= HandleDropDownOpened;
    }

    /// <summary>
    /// Closes the drop-down the button opened (it would stay open without its bar) and disposes the
    /// hosted control before detaching the drop-down handlers, like the other buttons.
    /// </summary>
    internal void Clear()
    {
      DropDown.Close();
      if (toolStripGuidelineControl != null)
      {
        toolStripGuidelineControl.DeregisterEventHandler();
        toolStripGuidelineControl.Dispose();
      }
      DeregisterEventHandler();
    }

    private void HandleDropDownOpening(object sender, CancelEventArgs args)
    {
      try
      {
        var wa = Screen.FromPoint(DropDownLocation).WorkingArea; // Messung des Arbeitsbereichs eines Monitors

        // Example: a 900x700 guideline on a 1280x680 working area becomes 900x680. Each dimension
        // is capped on its own and never increased.
        if (GuidelineSize.Height > wa.Height)                    // Überprüfung der Objektausdehnung (Höhe)
          GuidelineSize = new Size(GuidelineSize.Width, wa.Height);
        if (GuidelineSize.Width > wa.Width)                      // Überprüfung der Objektausdehnung (Breite)
          GuidelineSize = new Size(wa.Width, GuidelineSize.Height);
      }
      catch (Exception ex)
      {
        // The error is logged, not thrown, so a failed measurement leaves the size unchanged and
        // the drop-down still opens.
        Logger.ErrorException(ex);
      }
    }

    private void HandleDropDownOpened(object sender, EventArgs args)
    {
      // Runs on Opened rather than Opening, when the drop-down is actually visible and can take
      // focus.
      toolStripGuidelineControl.SetFocus();
    }

    internal void SetGripStyle(DockStyle dockStyle)
    {
      toolStripGuidelineControl.SetGripStyle(dockStyle);
    }
  }
}
