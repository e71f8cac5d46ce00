/*
 * Hosts a single AgentCallHistoryControl in a settings form and passes initialization, requery and
 * event registration on to it. Setup can happen in two steps. The parameterless constructor builds
 * the layout, points GridView at the control's grid, sets the caption and leaves the form marked
 * as preloaded. InitPreloadForm, called directly or through the internal constructor, then gives
 * the control its history controller and call handler and clears IsPreLoaded. RegisterEventHandler
 * always deregisters before registering.
 */
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.CallControl;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    public class FormAgentCallHistory : FormSettings
    {
        private Controls.AgentCallHistoryControl agentCallHistoryControl;

        private IContainer components = null;

        #region Construction and Initialization

        public FormAgentCallHistory()
        {
            Logger.Debug(Logger.GetMyFullName());

            InitializeComponent();

            // GridView must be assigned after InitializeComponent, because agentCallHistoryControl
            // is still null before that call.
            GridView = agentCallHistoryControl.GridView;

            Text = Core.Resources.Captions.Anruflisten;

            // IsPreLoaded stays true until InitPreloadForm runs, so a form built only with this
            // constructor has no controller yet.
            IsPreLoaded = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the control exists before
        /// InitPreloadForm binds it.
        /// </summary>
        internal FormAgentCallHistory(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
            : this()
        {
            InitPreloadForm(agentCallHistoryController, makeCall);
        }

        /// <summary>
        /// Lets a form created earlier by the parameterless constructor be bound later. Clearing
        /// IsPreLoaded afterwards marks the form as initialized.
        /// </summary>
        internal void InitPreloadForm(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
        {
            SetHistoryController(agentCallHistoryController, makeCall);
            IsPreLoaded = false;
        }

        private void SetHistoryController(AgentCallHistoryController agentCallHistoryController, IMakeCall makeCall)
        {
            agentCallHistoryControl.Init(agentCallHistoryController, makeCall);
        }
        #endregion Construction and Initialization

        internal void Requery()
        {
            agentCallHistoryControl.Requery();
        }

        internal void RegisterEventHandler()
        {
            // Deregistering first puts the control back to its unregistered state, to the extent
            // its Deregister undoes its Register, so calling this twice does not stack handlers.
            DeregisterEventHandler();
            Logger.Debug("#{1} {0}", Logger.GetMyFullName(), 154);

            agentCallHistoryControl.RegisterEventHandler();
        }

        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{1} {0}", Logger.GetMyFullName(), 154);
            // Also called on its own, outside RegisterEventHandler, to detach the control's
            // handlers.
            agentCallHistoryControl.DeregisterEventHandler();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAgentCallHistory));
            this.agentCallHistoryControl = new AgentClient.App.Controls.AgentCallHistoryControl();
            this.SuspendLayout();
            // 
            // agentCallHistoryControl
            // 
            this.agentCallHistoryControl.AbleToMakeCall = false;
            this.agentCallHistoryControl.AbleToRefresh = true;
            resources.ApplyResources(this.agentCallHistoryControl, "agentCallHistoryControl");
            this.agentCallHistoryControl.Name = "agentCallHistoryControl";
            // 
            // FormAgentCallHistory
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.agentCallHistoryControl);
            this.DoubleBuffered = true;
            this.Name = "FormAgentCallHistory";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Windows Form Designer generated code
    }
}
