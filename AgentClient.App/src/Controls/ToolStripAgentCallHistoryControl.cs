/*
 * Hosts an AgentCallHistoryControl on a tool strip and tracks whether its context menu is open.
 * Init passes the history controller and the IMakeCall instance to the inner control, docks its
 * grip at the bottom and subscribes to the context menu events. Opening sets
 * disableDropDownClosing, Closing clears it and Closed is forwarded as ContextMenuStripClosed.
 * SetFocus moves keyboard focus to the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.CallControl;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Extend our ToolStripControlHostEx to offer the proper AgentCallHistoryControl.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripAgentCallHistoryControl : ToolStripControlHostEx
    {
        /// <summary>
        /// Declare a strongly typed AgentCallHistoryControl.
        /// </summary>
        private readonly AgentCallHistoryControl agentCallHistoryControl;

        /// <summary>
        /// True between the context menu's Opening and Closing events; false at all other times,
        /// including at start.
        /// </summary>
        private bool disableDropDownClosing;

        public event EventHandler ContextMenuStripClosed;

        private IContainer components = null;

        #region Constructors

        /// <summary>
        /// Create a new instance of the <see cref="ToolStripAgentCallHistoryControl"/> class.
        /// </summary>
        internal ToolStripAgentCallHistoryControl()
            : base(new AgentCallHistoryControl())
        {
            agentCallHistoryControl = (AgentCallHistoryControl) Control;
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Forwarded with this host as sender and empty args, so listeners never see the original
        /// menu's event arguments.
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
        /// Writes the same size to MinimumSize and MaximumSize so the control keeps exactly that
        /// size; reading returns MinimumSize.
        /// </summary>
        internal Size AgentCallHistorySize
        {
            get { return agentCallHistoryControl.MinimumSize; }
            set
            {
                agentCallHistoryControl.MinimumSize = value;
                agentCallHistoryControl.MaximumSize = value;
            }
        }

        /// <summary>
        /// Runs before Closed, so the flag is already false when ContextMenuStripClosed is raised.
        /// </summary>
        private void HandleContextMenuStripEditClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            disableDropDownClosing = false;
        }

        private void HandleContextMenuStripEditOpening(object sender, CancelEventArgs e)
        {
            disableDropDownClosing = true;
        }

        /// <summary>
        /// Unlike the ACD variant, this Init logs no debug line. The subscriptions are made only
        /// after the inner control's Init.
        /// </summary>
        internal void Init(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
        {
            agentCallHistoryControl.Init(agentCallHistoryController, makeCall);

            agentCallHistoryControl.SetGripStyle(DockStyle.Bottom);
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            // Detaching first stops repeated Init calls from stacking duplicate handlers.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);
            agentCallHistoryControl.GetContextMenuStrip.Opening += HandleContextMenuStripEditOpening;
            agentCallHistoryControl.GetContextMenuStrip.Closing += HandleContextMenuStripEditClosing;
            agentCallHistoryControl.GetContextMenuStrip.Closed += HandleContextMenuStripEditClosed;
        }

        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);
            // There is no null check on GetContextMenuStrip here, so the strip must exist whenever
            // this runs, including the call from RegisterEventHandler during Init. Otherwise a
            // NullReferenceException is thrown.
            agentCallHistoryControl.GetContextMenuStrip.Opening -= HandleContextMenuStripEditOpening;
            agentCallHistoryControl.GetContextMenuStrip.Closing -= HandleContextMenuStripEditClosing;
            agentCallHistoryControl.GetContextMenuStrip.Closed -= HandleContextMenuStripEditClosed;
        }

        internal void SetFocus()
        {
            // Control.Focus returns false without moving focus if the control cannot take focus;
            // the result is discarded here.
            agentCallHistoryControl.Focus();
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            agentCallHistoryControl.SetGripStyle(dockStyle);
        }

        /// <summary>
        /// Turns the inner control's own handlers on when visible is true and off otherwise,
        /// leaving this host's menu subscriptions in place.
        /// </summary>
        internal void ChangeEventHandler(bool visible)
        {
            if (visible)
                agentCallHistoryControl.RegisterEventHandler();
            else
            {
                agentCallHistoryControl.DeregisterEventHandler();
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
