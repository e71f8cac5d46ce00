/*
 * Hosts a group monitor control as the only item of a split button's drop-down. The monitor
 * requeries while the drop-down is open: opening starts requery, and a close that goes through
 * stops it. The constructor hooks the drop-down and context-menu handlers, and Init must then be
 * called once to connect the controller and add the control. The size, settings and filter
 * properties pass straight through to the hosted control. Clear reverses the hooks and disposes
 * the control.
 */
using AgentClient.App.Controls;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AgentClient.App.ToolStrips
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  internal class GroupMonitorToolStripButton : ToolStripSplitButton
  {
    private readonly ToolStripGroupMonitorControl toolStripGroupMonitorControl;
    private IContainer components = null;

    internal GroupMonitorToolStripButton()
    {

      toolStripGroupMonitorControl = new ToolStripGroupMonitorControl();
      toolStripGroupMonitorControl.Margin = new Padding(0);
      toolStripGroupMonitorControl.Padding = new Padding(0);
      // A fresh drop-down replaces the default one, so the hosted control is its only content.
      DropDown = new ToolStripDropDown();
      DropDown.Items.Clear();
      AutoSize = true;
      // Closing the control's context menu can leave focus outside the drop-down;
      // HandleDropDownClosed then decides whether the drop-down closes or is shown again.
      toolStripGroupMonitorControl.ContextMenuStripClosed += HandleDropDownClosed;
      DropDown.Opening += HandleDropDownOpening;
      DropDown.Opened += HandleDropDownOpened;
      DropDown.Closing += HandleClosing;
      Logger.Debug(Logger.GetMyFullName());
    }

    internal Size GroupMonitorSize
    {
      get { return toolStripGroupMonitorControl.GroupMonitorSize; }
      set { toolStripGroupMonitorControl.GroupMonitorSize = value; }
    }
    internal string GroupMonitorSettings
    {
      get { return toolStripGroupMonitorControl.GroupMonitorSettings; }
      set { toolStripGroupMonitorControl.GroupMonitorSettings = value; }
    }

    /// <summary>
    /// Write-only; the value goes to the hosted control unchanged.
    /// </summary>
    public string ActiveFilterString
    {
      set { toolStripGroupMonitorControl.ActiveFilterString = value; }
    }

    internal void Init(GroupMonitorController monitorController)
    {
      // Each call adds the control to the drop-down again, so call Init once.
      toolStripGroupMonitorControl.Init(monitorController);
      DropDown.Items.Add(toolStripGroupMonitorControl);
    }

    private void HandleDropDownOpened(object sender, EventArgs args)
    {
      toolStripGroupMonitorControl.SetFocus();
    }

    /// <summary>
    /// Cancelled closes return before StopRequery, so requery keeps running while closing is
    /// disabled.
    /// </summary>
    private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
    {
      if (toolStripGroupMonitorControl.DisableDropDownClosing)
      {
        args.Cancel = true; return;
      }

      // Requery stops only for closes that were not cancelled above.
      toolStripGroupMonitorControl.StopRequery();
    }

    /// <summary>
    /// Same cursor test as the web browser button: the drop-down stays open when the context menu
    /// closed with the cursor inside it.
    /// </summary>
    private void HandleDropDownClosed(object sender, EventArgs e)
    {
      Point displayPoint = Cursor.Position;
      // The cursor is converted to drop-down client coordinates so it can be compared with
      // ClientRectangle. For example, a cursor 20 pixels left of the drop-down gives X = -20,
      // which is outside, so the drop-down closes.
      displayPoint = DropDown.PointToClient(displayPoint);
      if (!DropDown.ClientRectangle.Contains(displayPoint))
        DropDown.Close();
      else
      {
        DropDown.Show();
      }
    }

    /// <summary>
    /// Requery starts on opening, then the monitor size is clamped to the working area of the
    /// monitor where the drop-down appears.
    /// </summary>
    private void HandleDropDownOpening(object sender, CancelEventArgs e)
    {
      toolStripGroupMonitorControl.StartRequery();

      var wa = Screen.FromPoint(DropDownLocation).WorkingArea;// Messung des Arbeitsbereichs eines Monitors

      // For example, a height of 1200 on a 1040-high working area becomes 1040 and the width is
      // kept; the width is then checked the same way.
      if (GroupMonitorSize.Height > wa.Height)                 // Überprüfung der Objektausdehnung (Höhe)
        GroupMonitorSize = new Size(GroupMonitorSize.Width, wa.Height);
      if (GroupMonitorSize.Width > wa.Width)                   // Überprüfung der Objektausdehnung (Breite)
        GroupMonitorSize = new Size(wa.Width, GroupMonitorSize.Height);
    }

    internal void Clear()
    {
      if (toolStripGroupMonitorControl != null)
      {
        // The context-menu handler is removed first, so the control no longer calls back into this
        // button once it is disposed.
        toolStripGroupMonitorControl.ContextMenuStripClosed -= HandleDropDownClosed;
        toolStripGroupMonitorControl.DeregisterEventHandler();
        toolStripGroupMonitorControl.Dispose();
      }
      DropDown.Closing -= HandleClosing;
      DropDown.Opening -= HandleDropDownOpening;
      DropDown.Opened -= HandleDropDownOpened;
    }
    internal void SetGripStyle(DockStyle dockStyle)
    {
      toolStripGroupMonitorControl.SetGripStyle(dockStyle);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }

  }
}
