/*
 * Hosts an AcdCallHistoryControl on a tool strip and tracks whether the control's context menu is
 * open. Init hands the contact history controller to the inner control, docks its grip at the
 * bottom and subscribes to the context menu's Opening, Closing and Closed events. Opening raises
 * the disableDropDownClosing flag and Closing lowers it. Closed is passed on to outside listeners
 * through ContextMenuStripClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Extend our ToolStripControlHostEx to offer the proper AcdCallHistoryControl.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripAcdCallHistoryControl : ToolStripControlHostEx
    {
        /// <summary>
        /// Declare a strongly typed AcdCallHistoryControl.
        /// </summary>
        private readonly AcdCallHistoryControl acdCallHistoryControl;

        /// <summary>
        /// True from the context menu's Opening event until its Closing event; false before any
        /// menu has opened.
        /// </summary>
        private bool disableDropDownClosing;

        public event EventHandler ContextMenuStripClosed;

        private IContainer components = null;

        #region Constructors

        /// <summary>
        /// Create a new instance of the <see cref="ToolStripAcdCallHistoryControl"/> class.
        /// </summary>
        internal ToolStripAcdCallHistoryControl()
            : base(new AcdCallHistoryControl())
        {
            acdCallHistoryControl = (AcdCallHistoryControl) Control;
        }
        #endregion

        #region Eventhandler

        /// <summary>
        /// Raises ContextMenuStripClosed with this host as sender and empty args; with no
        /// subscribers nothing happens.
        /// </summary>
        private void HandleContextMenuStripEditClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // publish the context menu's event again so users of this class can use it
            if (ContextMenuStripClosed != null)
                ContextMenuStripClosed(this, EventArgs.Empty);
        }

        #endregion

        internal bool DisableDropDownClosing
        {
            get { return disableDropDownClosing; }
        }

        /// <summary>
        /// The setter writes the same value to MinimumSize and MaximumSize, which pins the control
        /// to exactly that size; the getter reads MinimumSize only.
        /// </summary>
        internal Size AcdCallHistorySize
        {
            get { return acdCallHistoryControl.MinimumSize; }
            set
            {
                acdCallHistoryControl.MinimumSize = value;
                acdCallHistoryControl.MaximumSize = value;
            }
        }

        /// <summary>
        /// The flag is cleared on Closing, before Closed fires, so listeners of
        /// ContextMenuStripClosed already see it as false.
        /// </summary>
        private void HandleContextMenuStripEditClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            disableDropDownClosing = false;
        }

        private void HandleContextMenuStripEditOpening(object sender, CancelEventArgs e)
        {
            // set the flag to disable closing the drop-down menu if clicking in the editor
            disableDropDownClosing = true;
        }

        /// <summary>
        /// The inner control is initialised before the subscriptions, so RegisterEventHandler reads
        /// its context menu strip after that Init has run.
        /// </summary>
        internal void Init(ContactHistoryController contactHistoryController)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name);
            acdCallHistoryControl.Init(contactHistoryController);

            acdCallHistoryControl.SetGripStyle(DockStyle.Bottom);
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            // Removing the handlers first stops a repeated Init from attaching them twice, which
            // would raise ContextMenuStripClosed twice for each close.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);
            acdCallHistoryControl.GetContextMenuStrip.Opening += HandleContextMenuStripEditOpening;
            acdCallHistoryControl.GetContextMenuStrip.Closing += HandleContextMenuStripEditClosing;
            acdCallHistoryControl.GetContextMenuStrip.Closed += HandleContextMenuStripEditClosed;
        }

        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);
            // With no context menu strip there is nothing to detach, so the method returns without
            // removing anything.
            if (acdCallHistoryControl.GetContextMenuStrip == null) return;
            acdCallHistoryControl.GetContextMenuStrip.Opening -= HandleContextMenuStripEditOpening;
            acdCallHistoryControl.GetContextMenuStrip.Closing -= HandleContextMenuStripEditClosing;
            acdCallHistoryControl.GetContextMenuStrip.Closed -= HandleContextMenuStripEditClosed;
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            acdCallHistoryControl.SetGripStyle(dockStyle);
        }

        /// <summary>
        /// Switches the inner control's own handlers on or off according to visibility; this host's
        /// context-menu handlers are not affected.
        /// </summary>
        internal void ChangeEventHandler(bool visible)
        {
            if (visible)
                acdCallHistoryControl.RegisterEventHandler();
            else
            {
                acdCallHistoryControl.DeregisterEventHandler();
            }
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
