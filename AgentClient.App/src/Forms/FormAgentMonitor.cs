/*
 * Hosts the agent monitor control as a dockable window and passes calls and events between it and
 * the rest of the application. Each constructor builds the layout, sets up the control with either
 * a session or separate call, config and monitor objects, and then wires the events. Grid-refresh
 * and callback-request events from the control are raised again from this form. The control's
 * requery starts and stops as the form becomes visible or hidden. Filter and list view settings go
 * straight through to the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    public class FormAgentMonitor : DockingDockContent
    {
        private AgentMonitorControl agentMonitorControl;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;

        /// <summary>
        /// Declared with new, these hide members of the same name in the base class, so a
        /// subscriber needs a FormAgentMonitor reference to get the forwarded events.
        /// </summary>
        public new event EventHandler AgentGridRefreshed;
        public new event EventHandler<IntegerEventArgs> CallbackRequestClicked;

        private IContainer components = null;

        private FormAgentMonitor()
        {
            InitializeComponent();
            Text = Captions.Monitor_ACD_User;
        }

        /// <summary>
        /// Because the override is sealed, the constructor's Text assignment cannot run an override
        /// from a derived class.
        /// </summary>
        public override sealed string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        public FormAgentMonitor(AcdSession acdSession) : this()
        {
            // If Init throws, the error is logged, RegisterEventHandler is skipped, and the form
            // is still created without its event wiring.
            try
            {
                agentMonitorControl.Init(acdSession);

                RegisterEventHandler();

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

        }

        public FormAgentMonitor(IMakeCall makeCall, ConfigController configController, AgentMonitorController agentMonitorController, GetId ownAgentId) : this()
        {
            try
            {
                agentMonitorControl.Init(makeCall, configController, agentMonitorController, ownAgentId);

                RegisterEventHandler();

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal IEnumerable<AcdGroup> GetAcdFilterGroups()
        {
            return agentMonitorControl.GetAcdFilterGroups();
        }

        internal void SetSingleGroupFilter(AcdGroup groupName)
        {
            // Only the group's ItemId is passed to the control.
            agentMonitorControl.SetSingleGroupFilter(groupName.ItemId);
        }

        internal void SetAgentListViewSettings(AgentListViewSettings agentListViewSettings)
        {
            agentMonitorControl.SetAgentListViewSettings(agentListViewSettings);
        }

        internal AgentListViewSettings GetAgentListViewSettings()
        {
            return agentMonitorControl.GetAgentListViewSettings();
        }

        internal void RegisterEventHandler()
        {
            // Removing the handlers first means a second call does not attach each handler twice;
            // removing a handler that was never attached does nothing.
            DeregisterEventHandler();

            VisibleChanged += HandleVisibleChanged;
            agentMonitorControl.AgentGridRefreshed += HandleAgentGridRefreshed;
            agentMonitorControl.CallbackRequestClicked += HandleCallbackRequestClicked;

            agentMonitorControl.RegisterEventHandler();
        }

        internal void DeregisterEventHandler()
        {
            VisibleChanged -= HandleVisibleChanged;
            agentMonitorControl.AgentGridRefreshed -= HandleAgentGridRefreshed;
            agentMonitorControl.CallbackRequestClicked -= HandleCallbackRequestClicked;

            agentMonitorControl.DeregisterEventHandler();

        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                Logger.Debug("#{2} {0}.{1}, {3}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 401, this.Visible);

                // The control requeries only while the form is visible, so a hidden docked window
                // stops until it is shown again.
                if (Visible)
                    agentMonitorControl.StartRequery();
                else
                    agentMonitorControl.StopRequery();

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

        }

        private void HandleAgentGridRefreshed(object sender, EventArgs e)
        {
            // The control's sender is passed on, so subscribers see the control rather than this
            // form as the source.
            AgentGridRefreshed?.Invoke(sender, e);
        }

        private void HandleCallbackRequestClicked(object sender, IntegerEventArgs args)
        {

            CallbackRequestClicked?.Invoke(sender, args);

        }

        protected override void Dispose(bool disposing)
        {
            // Dispose holds a lock on the form itself, so it cannot overlap other code that locks
            // on this instance.
            lock (this)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The caption set here is replaced by the localized one in the constructor, and the
        /// look-and-feel component applies the named skin.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormAgentMonitor));
            agentMonitorControl = new AgentMonitorControl();
            defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
            SuspendLayout();
            // 
            // agentMonitorControl
            // 
            agentMonitorControl.AbleToMakeCall = false;
            agentMonitorControl.AutoScroll = true;
            agentMonitorControl.Dock = DockStyle.Fill;
            agentMonitorControl.Location = new Point(0, 0);
            agentMonitorControl.Margin = new Padding(0);
            agentMonitorControl.Name = "agentMonitorControl";
            agentMonitorControl.Size = new Size(580, 299);
            agentMonitorControl.TabIndex = 0;
            // 
            // defaultLookAndFeel
            // 
            defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // FormAgentMonitor
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(580, 299);
            Controls.Add(agentMonitorControl);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(100, 100);
            Name = "FormAgentMonitor";
            Text = "Monitor ACD-User";
            ResumeLayout(false);
        }
    }
}
