/*
 * Hosts an AgentMonitorControl inside a tool strip so the agent monitor can sit in a menu or
 * drop-down. The constructor builds the inner control, removes its border and hooks its edit
 * context menu and grid-refresh events. Those handlers track whether the context menu is open and
 * re-raise the close and refresh notifications to the host's own subscribers. Callers then run
 * Init with a session and list-view settings, size the control through AgentMonitorSize, and pause
 * or resume its requerying with StopRequery and StartRequery.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripAgentMonitorControl : ToolStripControlHostEx
    {
        /// <summary>
        /// The hosted control, recovered from the base class's Control right after construction;
        /// nearly every member here delegates to it.
        /// </summary>
        private readonly AgentMonitorControl agentMonitorControl;
        /// <summary>
        /// Raised with this host as sender and empty args once the inner edit context menu has
        /// closed.
        /// </summary>
        public event EventHandler ContextMenuStripClosed;
        /// <summary>
        /// Re-raised with the inner control's original sender and args rather than with this host
        /// as sender.
        /// </summary>
        public event EventHandler AgentGridRefreshed;

        /// <summary>
        /// True from the moment the edit context menu starts opening until it starts closing;
        /// exposed read-only through DisableDropDownClosing.
        /// </summary>
        private bool disableDropDownClosing;

        internal ToolStripAgentMonitorControl() : base(new AgentMonitorControl())
        {
            // The base constructor keeps the control it was given, so casting Control back yields
            // the same AgentMonitorControl instance created above.
            agentMonitorControl = (AgentMonitorControl) Control;
            agentMonitorControl.BorderStyle = BorderStyle.None;
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            // Detaching first keeps registration from stacking, because removing a handler that is
            // not attached does nothing: calling this twice still leaves each handler attached
            // once.
            DeregisterEventHandler();
            // Logs the declaring type and method name for tracing.
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);

            agentMonitorControl.ContextMenuStripEdit.Opening
                += HandleContextMenuStripEditOpening;
            agentMonitorControl.ContextMenuStripEdit.Closing
                += HandleContextMenuStripEditClosing;
            agentMonitorControl.ContextMenuStripEdit.Closed
                += HandleContextMenuStripEditClosed;
            agentMonitorControl.AgentGridRefreshed
                += HandleAgentGridRefreshed;
        }

        /// <summary>
        /// Removes the four handlers added by RegisterEventHandler. After this, the host no longer
        /// tracks the menu state or forwards close and refresh events.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);

            agentMonitorControl.ContextMenuStripEdit.Opening
                -= HandleContextMenuStripEditOpening;
            agentMonitorControl.ContextMenuStripEdit.Closing
                -= HandleContextMenuStripEditClosing;
            agentMonitorControl.ContextMenuStripEdit.Closed
                -= HandleContextMenuStripEditClosed;
            agentMonitorControl.AgentGridRefreshed
                -= HandleAgentGridRefreshed;
        }

        internal void SetFocus()
        {
            agentMonitorControl.Focus();
        }

        private void HandleContextMenuStripEditClosed(object sender,
            ToolStripDropDownClosedEventArgs e)
        {
            if (ContextMenuStripClosed != null)
                ContextMenuStripClosed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lets a caller ask whether the edit context menu is currently open: true after Opening
        /// has fired, and false again once Closing fires.
        /// </summary>
        internal bool DisableDropDownClosing
        {
            get { return disableDropDownClosing; }
        }

        internal Size AgentMonitorSize
        {
            get { return agentMonitorControl.MinimumSize; }
            // Giving minimum and maximum the same value pins the control to exactly that size, so
            // the getter's minimum is also the current fixed size.
            set
            {
                agentMonitorControl.MinimumSize = value;
                agentMonitorControl.MaximumSize = value;
            }
        }

        internal string AgentMonitorSettings
        {
            // Serializes the inner control's agent list view settings to a string. Any exception
            // is logged and yields an empty string instead of propagating.
            get
            {
                try
                {
                    var serializedData = Core.XmlSerialization.Serialization
                        .SerializeObject(agentMonitorControl.GetAgentListViewSettings());
                    return serializedData;
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    var serializedData = Core.XmlSerialization.Serialization
                        .SerializeObject(agentMonitorControl.GetAgentListViewSettings());
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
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

        private void HandleAgentGridRefreshed(object sender, EventArgs e)
        {
            if (AgentGridRefreshed != null)
                AgentGridRefreshed(sender, e);
        }

        /// <summary>
        /// Docks the grip at the bottom, hands the session to the inner control, applies the
        /// list-view settings and then marks the control as active in a dockbar.
        /// </summary>
        internal void Init(AcdSession acdSession, AgentListViewSettings agentListViewSettings)
        {
            agentMonitorControl.SetGripStyle(DockStyle.Bottom);
            agentMonitorControl.Init(acdSession);
            agentMonitorControl.SetAgentListViewSettings(agentListViewSettings);
            agentMonitorControl.IsDockbarActive = true;
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            agentMonitorControl.SetGripStyle(dockStyle);
        }

        public void StopRequery()
        {
            agentMonitorControl.StopRequery();
        }

        public void StartRequery()
        {
            agentMonitorControl.StartRequery();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container if one exists. The base class forwards to
        /// ToolStripControlHost only when disposing is true, so a call with false does nothing
        /// further.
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
