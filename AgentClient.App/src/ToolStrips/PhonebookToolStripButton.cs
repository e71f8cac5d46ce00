/*
 * Hosts a phone book control inside the drop-down of a split button. The constructor creates the
 * control and wires the drop-down and visibility events, but Init must run before the control is
 * added to the drop-down and given its controllers. While the drop-down opens, the phone book size
 * is shrunk to fit the screen. Closing is cancelled while the control asks for it, and the
 * control's own close events decide whether the drop-down stays open. Clear undoes the wiring and
 * disposes the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.PhoneBook;

namespace AgentClient.App.ToolStrips
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class PhoneBookToolStripButton : ToolStripSplitButton
    {
        /// <summary>
        /// Created in the constructor but only added to DropDown.Items by Init, so until Init runs
        /// the drop-down has no items.
        /// </summary>
        private readonly ToolStripPhoneBookControl toolStripPhoneBookControl;
        private IContainer components = null;

        internal PhoneBookToolStripButton()
        {
            toolStripPhoneBookControl = new ToolStripPhoneBookControl();
            toolStripPhoneBookControl.Margin = new Padding(0);
            toolStripPhoneBookControl.Padding = new Padding(0);
            // A plain ToolStripDropDown replaces the default drop-down, and the clear leaves it
            // empty until Init adds the control.
            DropDown = new ToolStripDropDown();
            DropDown.Items.Clear();
            AutoSize = true;

            // Two Closing handlers are attached; each one runs on every close, and either can
            // cancel it, depending on two different flags of the control.
            DropDown.Closing += HandleClosing;
            toolStripPhoneBookControl.ContextMenuStripClosed += HandleDropDownClosed;
            toolStripPhoneBookControl.PhoneBookSelectionClosed += HandleDropDownClosed;
            DropDown.Opening += HandleDropDownOpening;
            DropDown.Opened += HandleDropDownOpened;
            DropDown.Closing += HandleDropDownClosing;
            VisibleChanged += HandleVisibleChanged;
        }

        void HandleDropDownClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            if (toolStripPhoneBookControl.DropDownClosingDisabled)
            {
                args.Cancel = true;
            }
        }

        internal Size PhoneBookSize
        {
            get { return toolStripPhoneBookControl.PhoneBookSize; }
            set { toolStripPhoneBookControl.PhoneBookSize = value; }
        }

        /// <summary>
        /// The controllers are passed to the control before it is added to the drop-down.
        /// </summary>
        internal void Init(PhoneBookController phoneBookController, StateController stateController)
        {
            toolStripPhoneBookControl.Init(phoneBookController, stateController);
            DropDown.Items.Add(toolStripPhoneBookControl);
        }

        private void HandleClosing(object sender, ToolStripDropDownClosingEventArgs args)
        {
            if (toolStripPhoneBookControl.DisableDropDownClosing)
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Clamps each axis on its own to the working area of the screen that holds
        /// DropDownLocation. For example, a 900x1200 phone book on a 1920x1040 working area becomes
        /// 900x1040, and the width stays as it is.
        /// </summary>
        private void HandleDropDownOpening(object sender, CancelEventArgs e)
        {
            Rectangle workingArea = Screen.FromPoint(DropDownLocation).WorkingArea;
            if (PhoneBookSize.Height > workingArea.Height) PhoneBookSize = new Size(PhoneBookSize.Width, workingArea.Height);
            if (PhoneBookSize.Width > workingArea.Width) PhoneBookSize = new Size(workingArea.Width, PhoneBookSize.Height);
        }

        /// <summary>
        /// Focus moves to the control once the drop-down is showing, so typing goes straight into
        /// the phone book.
        /// </summary>
        private void HandleDropDownOpened(object sender, EventArgs e)
        {
            toolStripPhoneBookControl.SetFocus();
        }

        /// <summary>
        /// Runs when the control's context menu or selection closes. The cursor's screen position
        /// is converted to drop-down client coordinates. If the cursor is outside the drop-down,
        /// the drop-down closes; if it is inside, Show keeps the phone book open.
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
        /// Each visibility change of the button is passed to the control as a bool.
        /// </summary>
        private void HandleVisibleChanged(object sender, EventArgs args)
        {
            toolStripPhoneBookControl.ChangeEventHandler(Visible);
        }

        internal void Clear()
        {
            if (toolStripPhoneBookControl != null)
            {
                //This is needed when redocking the Phonebook to avoid double handling of DropDownClosed. 
                toolStripPhoneBookControl.ContextMenuStripClosed -= HandleDropDownClosed;
                toolStripPhoneBookControl.PhoneBookSelectionClosed -= HandleDropDownClosed;

                // The control deregisters its own handlers before it is disposed.
                toolStripPhoneBookControl.DeregisterEventHandler();
                toolStripPhoneBookControl.Dispose();
            }
            DropDown.Closing -= HandleClosing;
            DropDown.Opening -= HandleDropDownOpening;
            DropDown.Opened -= HandleDropDownOpened;
            VisibleChanged -= HandleVisibleChanged;
        }

        /// <summary>
        /// Passes the dock position to the control so it can set its grip style.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            toolStripPhoneBookControl.SetGripStyle(dockStyle);
        }

        /// <summary>
        /// Only the components container is disposed here; the hosted control is disposed by Clear.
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
            Margin = new Padding(0);
        }

        #endregion
    }
}
