/*
 * Runs a dialer supervisor session on top of SupervisorSession. It creates a config controller
 * that copies the SIP proxy address to the supervisor on every change, requests dialer config, and
 * builds a DialerSupervisorController and a view profile controller seeded with the default
 * supervisor profile. ReadyForService needs an initialized client cache and view profile, and once
 * both hold the session stops listening for their changes. The first customer-configuration change
 * creates a softphone controller and hands it to the supervisor controller. Headset actions are
 * only logged.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Softphone;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Session
{
    public class DialerSupervisorSession : SupervisorSession
    {
        [ExtendFieldLog]
        private readonly ConfigController configController;
        [ExtendFieldLog]
        private readonly ViewProfileController viewProfileController;

        internal override event EventHandler HeadsetActionPauseInvoked = delegate { };
        internal override event EventHandler HeadsetActionReadyInvoked = delegate { };
        internal override event EventHandler HeadsetActionLogoutInvoked = delegate { };
        internal override event EventHandler HeadsetActionLoginInvoked = delegate { };

        /// <summary>
        /// Changed is subscribed before the config request so the SIP proxy address is copied as
        /// soon as config arrives. CustomerConfigurationChanged is subscribed only after
        /// SupervisorController is assigned, because its handler reads
        /// SupervisorController.SoftphoneController.
        /// </summary>
        internal DialerSupervisorSession(DialerSupervisor dialerSupervisor, LicenseType licenseType) : base(dialerSupervisor, licenseType)
        {
            this.configController = new ConfigController(new DialerConfigProxy(dialerSupervisor));
            this.configController.Changed += this.HandleConfigControllerChanged;
            configController.CheckDialerConfigData(dialerSupervisor.ObjectBirthday);
            SupervisorController = new DialerSupervisorController(dialerSupervisor);
            this.viewProfileController =
                new ViewProfileController(new ViewProfileProxy(dialerSupervisor, configController),
                                          DefaultProfile.CreateDefaultSupervisorProfile(dialerSupervisor.Name));
            this.viewProfileController.Changed += HandleControllerChanged;
            ClientCache.Changed += HandleControllerChanged;
            configController.CustomerConfigurationChanged += HandleCustomerConfigurationChanged;

            CheckReadyForService();
        }

        /// <summary>
        /// Reads CustomerConfig on every change, so it assumes customer config is present whenever
        /// Changed is raised.
        /// </summary>
        private void HandleConfigControllerChanged(object sender, EventArgs e)
        {
            this.Supervisor.SipProxyAddress = configController.CustomerConfig.SipProxyAddress;
        }

        /// <summary>
        /// Also sets the session's SoftphoneController and returns the same instance for the
        /// supervisor controller. The supervisor's current state is passed as both previous and
        /// current state, so the softphone starts aligned without waiting for a real state change.
        /// </summary>
        private DialerSoftphoneController InitSoftphoneController(DialerSupervisor dialerSupervisor)
        {
            DialerSoftphoneController dialerSoftphoneController = new DialerSoftphoneController(dialerSupervisor,
                                                                                               AgentPin, configController.CustomerConfig.SoftphoneSecurtiySetting, licenseType);
            SoftphoneController = dialerSoftphoneController;
            dialerSupervisor.AgentStateChanged += dialerSoftphoneController.HandleAgentState;
            dialerSupervisor.ClientExitReady += (sender, args) => dialerSoftphoneController.UnregisterUser();
            dialerSoftphoneController.HandleAgentState(new DialerAgentStateEventArgs(dialerSupervisor.CurrentState, dialerSupervisor.CurrentState));
            return dialerSoftphoneController;
        }

        /// <summary>
        /// Creates the softphone at most once, and casts Supervisor to DialerSupervisor to do so.
        /// </summary>
        private void HandleCustomerConfigurationChanged(object sender, EventArgs args)
        {
            if (this.SupervisorController.SoftphoneController == null)
                this.SupervisorController.SoftphoneController = this.InitSoftphoneController((DialerSupervisor)Supervisor);
        }

        private void HandleControllerChanged(object sender, EventArgs args)
        {
            CheckReadyForService();
        }

        /// <summary>
        /// Until both parts are ready, every change from either source rechecks. Once both are
        /// initialized, the two handlers are removed and no further change events recheck
        /// readiness.
        /// </summary>
        private void CheckReadyForService()
        {
            ReadyForService = ClientCache.IsInitialized && viewProfileController.Initialized;
            if (!ReadyForService) return;
            ClientCache.Changed -= HandleControllerChanged;
            viewProfileController.Changed -= HandleControllerChanged;
        }

        public override ViewProfileController ViewProfileController
        {
            get { return this.viewProfileController; }
        }

        public ConfigController ConfigController
        {
            get { return this.configController; }
        }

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
        /// Removes the two config handlers before the base cleanup. Client-cache and view-profile
        /// handlers are already removed by CheckReadyForService once ready.
        /// </summary>
        public override void Dispose()
        {
            if (configController != null)
            {
                configController.Changed -= HandleConfigControllerChanged;
                configController.CustomerConfigurationChanged -= HandleCustomerConfigurationChanged;
            }
            base.Dispose();
        }
    }
}
