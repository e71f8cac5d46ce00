/*
 * Hosts a PhoneBookControl in a tool strip item and tracks its context menu like the other dock
 * hosts. The constructor hooks the menu's Opening, Closing and Closed events plus the control's
 * PhoneBookSelectionClosed. Opening and Closing toggle the local flag, and the two close events
 * are re-raised with the host as sender. Init hands over the phone book and state controllers and
 * fixes the control at 700 by 300 pixels. ChangeEventHandler lets the caller attach or detach the
 * inner control's own handlers.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripPhoneBookControl : ToolStripControlHostEx
    {
        private readonly PhoneBookControl phoneBookControl;

        public event EventHandler ContextMenuStripClosed;
        public event EventHandler PhoneBookSelectionClosed;

        /// <summary>
        /// True while the context menu is between Opening and Closing.
        /// </summary>
        private bool disableDropDownClosing;

        internal ToolStripPhoneBookControl() : base(new PhoneBookControl())
        {
            phoneBookControl = (PhoneBookControl) Control;
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            // Detaching first keeps a repeated registration from adding each handler twice.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);

            phoneBookControl.GetContextMenuStrip.Opening
                += HandleContextMenuStripEditOpening;
            phoneBookControl.GetContextMenuStrip.Closing
                += HandleContextMenuStripEditClosing;
            phoneBookControl.GetContextMenuStrip.Closed
                += HandleContextMenuStripEditClosed;
            phoneBookControl.PhoneBookSelectionClosed
                += HandlePhoneBookSelectionClosed;
        }

        /// <summary>
        /// Detaches only the handlers this host added; the inner control's own handlers are
        /// switched through ChangeEventHandler.
        /// </summary>
        public void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);

            phoneBookControl.GetContextMenuStrip.Opening
                -= HandleContextMenuStripEditOpening;
            phoneBookControl.GetContextMenuStrip.Closing
                -= HandleContextMenuStripEditClosing;
            phoneBookControl.GetContextMenuStrip.Closed
                -= HandleContextMenuStripEditClosed;
            phoneBookControl.PhoneBookSelectionClosed
                -= HandlePhoneBookSelectionClosed;
        }

        private void HandleContextMenuStripEditClosed(object sender,
            ToolStripDropDownClosedEventArgs e)
        {
            if (ContextMenuStripClosed != null)
                ContextMenuStripClosed(this, EventArgs.Empty);
        }

        private void HandlePhoneBookSelectionClosed(object sender, EventArgs eventArgs)
        {
            if (PhoneBookSelectionClosed != null)
                PhoneBookSelectionClosed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reports the host's own menu flag. DropDownClosingDisabled instead reports the inner
        /// control's flag of the same name, and the two can differ.
        /// </summary>
        public bool DisableDropDownClosing
        {
            get { return disableDropDownClosing; }
        }

        public Size PhoneBookSize
        {
            get { return phoneBookControl.MinimumSize; }
            // The same value for minimum and maximum pins the control to that size.
            set
            {
                phoneBookControl.MinimumSize = value;
                phoneBookControl.MaximumSize = value;
            }
        }

        public bool DropDownClosingDisabled
        {
            get { return phoneBookControl.DisableDropDownClosing; }
        }

        private void HandleContextMenuStripEditClosing(object sender,
            ToolStripDropDownClosingEventArgs e)
        {
            disableDropDownClosing = false;
        }

        private void HandleContextMenuStripEditOpening(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            disableDropDownClosing = true;
        }

        internal void Init(PhoneBookController phoneBookController,
            StateController stateController)
        {
            phoneBookControl.Init(phoneBookController, stateController, false);

            // Overrides any size set earlier through PhoneBookSize with a fixed 700 by 300.
            phoneBookControl.MinimumSize = new Size(700, 300);
            phoneBookControl.MaximumSize = phoneBookControl.MinimumSize;
            phoneBookControl.SetGripStyle(DockStyle.Bottom);
        }

        public void SetGripStyle(DockStyle dockStyle)
        {
            phoneBookControl.SetGripStyle(dockStyle);
        }

        /// <summary>
        /// Passing true calls the inner RegisterEventHandler and false calls its
        /// DeregisterEventHandler, so the inner control listens only while the caller passes true.
        /// </summary>
        public void ChangeEventHandler(bool visible)
        {
            if (visible)
                phoneBookControl.RegisterEventHandler();
            else
                phoneBookControl.DeregisterEventHandler();
        }

        public void SetFocus()
        {
            phoneBookControl.Focus();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container if present; the base forwards disposal only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
