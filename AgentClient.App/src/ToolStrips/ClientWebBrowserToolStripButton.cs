/*
 * Hosts a web browser control in a split button's drop-down, fits it to the monitor on opening,
 * and keeps the drop-down open while the control asks for that. The closing handler cancels every
 * close while the control's DisableDropDownClosing is set. When the control's context menu closes,
 * the drop-down is either closed or shown again, depending on where the cursor is. Init gives the
 * control its session and scripting interface and adds it to the drop-down. Clear detaches the
 * handlers and disposes the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Session;

namespace AgentClient.App.ToolStrips
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  internal class ClientWebBrowserToolStripButton : ToolStripSplitButton
  {
    private readonly ToolStripClientWebBrowserControl toolStripClientWebBrowserControl;
    internal ClientWebBrowserToolStripButton()
    {
      toolStripClientWebBrowserControl = new ToolStripClientWebBrowserControl();
      toolStripClientWebBrowserControl.Margin = new Padding(0);
      toolStripClientWebBrowserControl.Padding = new Padding(0);
      DropDown = new ToolStripDropDown();
      
      DropDown.Items.Clear();
      AutoSize = true;
      DropDown.Closing += HandleClosing;
      DropDown.Opening += HandleDropDownOpening;
      toolStripClientWebBrowserControl.ContextMenuStripClosed += HandleDropDownClosed;
    }

    internal Size BrowserSize
    {
      get { return toolStripClientWebBrowserControl.BrowserSize; }
      set { toolStripClientWebBrowserControl.BrowserSize = value; }
    }

    private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
    {
      // The close is cancelled whatever its reason, so while this flag is set even the Close call
      // in HandleDropDownClosed is refused.
      if (toolStripClientWebBrowserControl.DisableDropDownClosing)
      {
        args.Cancel = true; return;
      }
    }

    private void HandleDropDownOpening(object sender, CancelEventArgs e)
    {
      var wa = Screen.FromPoint(DropDownLocation).WorkingArea;// Messung des Arbeitsbereichs eines Monitors

      // Example: a 1024x1400 browser on a 1920x1040 working area becomes 1024x1040. Sizes are only
      // reduced here, never grown back.
      if (BrowserSize.Height > wa.Height)                      // Überprüfung der Objektausdehnung (Höhe)
        BrowserSize = new Size(BrowserSize.Width, wa.Height);
      if (BrowserSize.Width > wa.Width)                        // Überprüfung der Objektausdehnung (Breite)
        BrowserSize = new Size(wa.Width, BrowserSize.Height);
    }

    private void HandleDropDownClosed(object sender, EventArgs e)
    {
      // Cursor.Position is in screen coordinates, so it is converted into the drop-down's client
      // coordinates before the hit test.
      Point displayPoint = Cursor.Position;
      displayPoint = DropDown.PointToClient(displayPoint);
      if (!DropDown.ClientRectangle.Contains(displayPoint))
        DropDown.Close();
      else
      {
        // With the cursor still inside, the drop-down is shown again, so closing the context menu
        // leaves the browser visible.
        DropDown.Show();
      }
    }

    internal void Init(AcdSession acdSession, AgentClientScriptingInterface scriptingInterface)
    {
      toolStripClientWebBrowserControl.Init(acdSession, scriptingInterface);
      DropDown.Items.Add(toolStripClientWebBrowserControl);
    }

    internal void Clear()
    {
      if (toolStripClientWebBrowserControl != null)
      {
        // The context menu handler is detached first, so once Clear has run a closing context menu
        // can no longer reach HandleDropDownClosed.
        toolStripClientWebBrowserControl.ContextMenuStripClosed -= HandleDropDownClosed;
        toolStripClientWebBrowserControl.DeregisterEventHandler();
        toolStripClientWebBrowserControl.Dispose();
      }
      DropDown.Closing -= HandleClosing;
      DropDown.Opening -= HandleDropDownOpening;
    }

    internal void SetGripStyle(DockStyle dockStyle)
    {
      toolStripClientWebBrowserControl.SetGripStyle(dockStyle);
    }
  }
}
