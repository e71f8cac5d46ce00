/*
 * Hosts a standing data control inside the drop-down of a split button, using the same wiring as
 * the phone book button. The constructor creates the control and hooks the drop-down events. Init
 * then hands the control the call dispatcher, the phone book controller, the make-call service and
 * the EMS controller, and only then adds the control to the drop-down. Only the control's context
 * menu close is routed to the close-or-reshow logic. Clear unhooks the events and disposes the
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Ums;

namespace AgentClient.App.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class StandingDataToolStripButton : ToolStripSplitButton
    {
        /// <summary>
        /// Not in the drop-down until Init adds it.
        /// </summary>
        private readonly ToolStripStandingDataControl toolStripStandingDataControl;
        private IContainer components = null;

        internal StandingDataToolStripButton()
        {
            toolStripStandingDataControl = new ToolStripStandingDataControl();
            toolStripStandingDataControl.Margin = new Padding(0);
            toolStripStandingDataControl.Padding = new Padding(0);
            // A fresh drop-down replaces the default one and starts empty.
            DropDown = new ToolStripDropDown();
            DropDown.Items.Clear();
            AutoSize = true;

            // A single Closing handler can cancel closing, based on DisableDropDownClosing.
            DropDown.Closing += HandleClosing;
            DropDown.Opening += HandleDropDownOpening;
            DropDown.Opened += HandleDropDownOpened;
            toolStripStandingDataControl.ContextMenuStripClosed += HandleDropDownClosed;
            VisibleChanged += HandleVisibleChanged;
        }

        internal Size StandingDataSize
        {
            get { return toolStripStandingDataControl.StandingDataSize; }
            set { toolStripStandingDataControl.StandingDataSize = value; }
        }

        /// <summary>
        /// Dependencies are passed to the control before it is added to the drop-down.
        /// </summary>
        internal void Init(IAcdCallDispatcher callDispatcher, PhoneBookController phoneBookController, IMakeCall makeCall, EmsController emsController)
        {
            toolStripStandingDataControl.Init(callDispatcher, phoneBookController, makeCall, emsController);
            DropDown.Items.Add(toolStripStandingDataControl);
        }

        /// <summary>
        /// Gives the control focus after the drop-down has opened.
        /// </summary>
        private void HandleDropDownOpened(object sender, EventArgs args)
        {
            toolStripStandingDataControl.SetFocus();
        }

        private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            if (toolStripStandingDataControl.DisableDropDownClosing)
            {
                args.Cancel = true;
            }
        }


        /// <summary>
        /// Shrinks StandingDataSize to the working area of the screen at DropDownLocation, checking
        /// height first and then width. For example, 2000x600 on a 1920x1040 area becomes 1920x600.
        /// </summary>
        private void HandleDropDownOpening(object sender, CancelEventArgs e)
        {
            Rectangle workingArea = Screen.FromPoint(DropDownLocation).WorkingArea;
            if (StandingDataSize.Height > workingArea.Height) StandingDataSize = new Size(StandingDataSize.Width, workingArea.Height);
            if (StandingDataSize.Width > workingArea.Width) StandingDataSize = new Size(workingArea.Width, StandingDataSize.Height);
        }

        /// <summary>
        /// Called when the control's context menu closes. The drop-down closes if the cursor lies
        /// outside its client rectangle; otherwise Show keeps it open.
        /// </summary>
        private void HandleDropDownClosed(object sender, EventArgs e)
        {
            Point location = Cursor.Position;
            location = DropDown.PointToClient(location);
            if (!DropDown.ClientRectangle.Contains(location)) DropDown.Close();
            else
            {
                DropDown.Show();
            }
        }

        /// <summary>
        /// Tells the control whether the button is now visible.
        /// </summary>
        private void HandleVisibleChanged(object sender, EventArgs args)
        {
            toolStripStandingDataControl.ChangeEventHandler(Visible);
        }

        /// <summary>
        /// Detaches the control's close handler, lets the control deregister its own handlers, and
        /// disposes the control before unhooking the drop-down and visibility events.
        /// </summary>
        internal void Clear()
        {
            if (toolStripStandingDataControl != null)
            {
                toolStripStandingDataControl.ContextMenuStripClosed -= HandleDropDownClosed;
                toolStripStandingDataControl.DeregisterEventHandler();
                toolStripStandingDataControl.Dispose();
            }
            DropDown.Closing -= HandleClosing;
            DropDown.Opening -= HandleDropDownOpening;
            DropDown.Opened -= HandleDropDownOpened;
            VisibleChanged -= HandleVisibleChanged;
        }

        /// <summary>
        /// Forwards the dock position to the control.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripStandingDataControl.SetGripStyle(dockStyle);
        }

        /// <summary>
        /// Disposes only the components container; the standing data control is disposed in Clear.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
