/*
 * Builds a demo dialer session around a DialerDemoAgent, with config, new-call and data-check
 * controllers that each sit over a proxy bound to that agent. ReadyForService depends only on
 * whether customer config is available. It is recomputed when the config controller raises
 * Changed, when the agent confirms login, and once at the end of construction. Headset actions are
 * only logged, and exiting the client is always allowed.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.DialerDemo;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Session
{
    public class DialerDemoSession : Session
    {
        private readonly ConfigController         configController;
        private readonly NewCallController        newCallController;
        private readonly DataCheckController      dataCheckController;
        private readonly DialerDemoAgent          agent;

        internal override event EventHandler HeadsetActionPauseInvoked = delegate { };
        internal override event EventHandler HeadsetActionReadyInvoked = delegate { };
        internal override event EventHandler HeadsetActionLogoutInvoked = delegate { };
        internal override event EventHandler HeadsetActionLoginInvoked = delegate { };

        public DialerDemoSession(DialerDemoAgent agent, Enums.LicenseType licenseType)
            : base(agent, licenseType)
        {
            this.agent = agent;
            this.configController = new ConfigController(new DialerConfigProxy(agent));
            // Subscribed before the config check is requested below, so a Changed raised by that
            // request still reaches CheckReadyForService.
            this.configController.Changed += (a, e) => CheckReadyForService();
            this.newCallController = new NewCallController(new NewCallProxy(agent, this.configController));
            this.dataCheckController = new DataCheckController(new DataCheckProxy(agent));
            this.agent.LoginConfirmed += delegate { this.CheckReadyForService(); };
            // The final CheckReadyForService call covers the case where customer config is already
            // available once this request returns.
            this.configController.CheckCustomerConfigData(agent.ObjectBirthday);
            CheckReadyForService();
        }

        /// <summary>
        /// Unlike the full dialer session, readiness here ignores agent config, view profiles and
        /// the client cache.
        /// </summary>
        private void CheckReadyForService()
        {
            ReadyForService = configController.IsCustomerConfigAvailable;
        }

        internal DialerDemoAgent DialerDemoAgent
        {
            get { return this.agent; }
        }

        /// <summary>
        /// Each headset handler in this session only writes a debug line and changes no state.
        /// </summary>
        protected override void HandleHeadsetActionStartCall(object sender, EventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        protected override void HandleHeadsetActionPause(object sender, BreakCodeIdEventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        protected override void HandleHeadsetActionReady(object sender, EventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        protected override void HandleHeadsetActionLogin(object sender, EventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        protected override void HandleHeadsetActionLogoff(object sender, EventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        protected override void HandleHeadsetActionDisregardCall(object sender, EventArgs e)
        {
            Logger.Debug("Not implemented");
        }

        /// <summary>
        /// Always true, because this session tracks no open call contexts that would block exit.
        /// </summary>
        public override bool AbleToExitClient
        {
            get { return true; }
        }

        public ConfigController ConfigController
        {
            get { return this.configController; }
        }

        public NewCallController NewCallController
        {
            get { return this.newCallController; }
        }

        public DataCheckController DataCheckController
        {
            get { return this.dataCheckController; }
        }

        /// <summary>
        /// Not cached: every read builds a new controller over a CustomersCampaignsProxy. Each one
        /// takes the PersonalAppointmentsOnly value current at that moment, so a caller keeping an
        /// instance does not see later config changes.
        /// </summary>
        public CampaignBlockingController CampaignBlockingController
        {
            get
            {
                return new CampaignBlockingController(new CustomersCampaignsProxy(agent), configController.PersonalAppointmentsOnly);
            }
        }
    }
}
