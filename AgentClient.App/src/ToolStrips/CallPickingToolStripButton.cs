/*
 * Hosts a call pick list control inside a split button's drop-down and ties the list's refresh
 * cycle to the drop-down's lifetime. The constructor builds the list control and an empty
 * drop-down and subscribes to its opening, opened and closing events. Init later supplies the
 * session and adds the list to the drop-down, so Init has to run before the list can appear.
 * Opening starts requerying and shrinks the list to fit the monitor, opened gives the list focus,
 * and closing stops requerying. Clear removes these subscriptions and disposes the list.
 */
using AgentClient.App.Controls;
using AgentClient.Core.Session;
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
    internal class CallPickingToolStripButton : ToolStripSplitButton
    {
        private readonly ToolStripCallPickListControl toolStripCallPickListControl;
        private IContainer components = null;

        internal CallPickingToolStripButton()
        {
            // Margin and padding are zeroed so the hosted list adds no spacing of its own inside
            // the drop-down.
            toolStripCallPickListControl = new ToolStripCallPickListControl
            {
                Margin = new Padding(0),
                Padding = new Padding(0)
            };

            // A fresh drop-down replaces the default one. The list control is only added in Init,
            // so the drop-down has no items until then.
            DropDown = new ToolStripDropDown();
            DropDown.Items.Clear();
            AutoSize = true;
            RegisterEventHandler();
        }

        /// <summary>
        /// This passes straight through to the hosted list. The opening handler may shrink it, and
        /// the smaller size stays for later openings.
        /// </summary>
        internal Size CallPickListSize
        {
            get { return toolStripCallPickListControl.CallPickListSize; }
            set { toolStripCallPickListControl.CallPickListSize = value; }
        }

        internal void Init(AcdSession acdSession)
        {
            toolStripCallPickListControl.Init(acdSession);
            DropDown.Items.Add(toolStripCallPickListControl);
        }

        private void RegisterEventHandler()
        {
            DropDown.Opening += HandleDropDownOpening;
            DropDown.Opened += HandleDropDownOpened;
            DropDown.Closing += HandleDropDownClosing;
        }

        private void DeregisterEventHandler()
        {
            DropDown.Opening -= HandleDropDownOpening;
            DropDown.Opened -= HandleDropDownOpened;
            DropDown.Closing -= HandleDropDownClosing;
        }

        /// <summary>
        /// Detaches the list's own handlers and disposes it, then removes this button's drop-down
        /// handlers. After this the button no longer reacts to its drop-down opening or closing.
        /// </summary>
        internal void Clear()
        {
            if (toolStripCallPickListControl != null)
            {
                toolStripCallPickListControl.DeregisterEventHandler();
                toolStripCallPickListControl.Dispose();
            }
            DeregisterEventHandler();
        }

        private void HandleDropDownOpening(object sender, CancelEventArgs args)
        {
            try
            {
                // Requerying starts before the size check, so a failure in the clamp below is only
                // logged and does not stop the refresh. HandleDropDownClosing stops it again.
                toolStripCallPickListControl.StartRequery();

                var wa = Screen.FromPoint(DropDownLocation).WorkingArea; // Messung des Arbeitsbereichs eines Monitors

                // Example: a 600x1200 list on a monitor whose working area is 1920x1040 becomes
                // 600x1040. The width is then checked against the already clamped size, and
                // neither dimension is ever enlarged.
                if (CallPickListSize.Height > wa.Height)                 // Überprüfung der Objektausdehnung (Höhe)
                    CallPickListSize = new Size(CallPickListSize.Width, wa.Height);
                if (CallPickListSize.Width > wa.Width)                   // Überprüfung der Objektausdehnung (Breite)
                    CallPickListSize = new Size(wa.Width, CallPickListSize.Height);
            }
            catch (Exception ex)
            {
                // The error is logged rather than thrown, so the opening is not cancelled and the
                // drop-down still shows.
                Logger.ErrorException(ex);
            }
        }

        private void HandleDropDownOpened(object sender, EventArgs args)
        {
            toolStripCallPickListControl.SetFocus();
        }

        private void HandleDropDownClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            // Paired with StartRequery in the opening handler, so the list refreshes only while
            // the drop-down is shown.
            toolStripCallPickListControl.StopRequery();
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripCallPickListControl.SetGripStyle(dockStyle);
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
