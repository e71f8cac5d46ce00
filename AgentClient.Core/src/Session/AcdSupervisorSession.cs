/*
 * Sets up a session for an ACD supervisor. The constructor builds the supervisor controller, a
 * config controller and a view profile controller. It reports ReadyForService once both the client
 * cache and the view profiles have initialized. The softphone controller is created only when
 * customer config data first changes, because it takes the softphone security setting from the
 * config controller.
 */
using System;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Softphone;
using AgentClient.Core.Supervisor;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Session
{
    public class AcdSupervisorSession : SupervisorSession
    {
        /// <summary>
        /// Each event starts with an empty handler, so it is never null when raised;
        /// Session.InjectSoftphone attaches the softphone's handlers to these events.
        /// </summary>
        internal override event EventHandler HeadsetActionPauseInvoked = (a, e) => { };
        internal override event EventHandler HeadsetActionReadyInvoked = (a, e) => { };
        internal override event EventHandler HeadsetActionLogoutInvoked = (a, e) => { };
        internal override event EventHandler HeadsetActionLoginInvoked = (a, e) => { };

        [ExtendFieldLog]
        private readonly ViewProfileController viewProfileController;

        [ExtendFieldLog]
        private ConfigController configController;
        
        public AcdSupervisorSession(Supervisor.Supervisor agent, LicenseType licenseType)
            : base(agent, licenseType)
        {
            SupervisorController = new AcdSupervisorController(agent);
            // The base constructor has already captured SynchronizationContext from the
            // constructing thread, so the config controller receives it here.
            configController = new ConfigController(new ConfigDataProxy(agent), SynchronizationContext);
            configController.CheckAgentConfig();
            // The view profile proxy reads through configController, so the config controller must
            // exist before this line.
            viewProfileController = new ViewProfileController(new ViewProfileProxy(agent, configController), DefaultProfile.CreateDefaultSupervisorProfile(agent.Name, ProfileTypes.Agent));
            viewProfileController.Changed += HandleControllerChanged;
            ClientCache.Changed += HandleControllerChanged;
            configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
            // The check also runs right away, in case the cache and the profiles were both already
            // initialized before the handlers were attached.
            CheckReadyForService();
        }

        private AcdSoftphoneController InitSoftphoneController()
        {
            var acdSoftphoneController = 
                new AcdSoftphoneController(Supervisor, AgentPin, new Pause(ExtendedStateValues.Pause), 
                configController.SoftphoneSecurtiySetting, licenseType);

            // Also registers the controller with the Session base, whose setter throws if a
            // controller is already present, and hands it any softphone injected earlier.
            SoftphoneController = acdSoftphoneController;

            // Unregisters the softphone user once the supervisor reports it is ready to exit the
            // client.
            Supervisor.ClientExitReady += (sender, args) =>
                {
                    acdSoftphoneController.UnregisterUser();
                };

            return acdSoftphoneController;
        }

        private void HandleControllerChanged(object sender, EventArgs args)
        {
            CheckReadyForService();
        }

        private void CheckReadyForService()
        {
            // True only when both parts are initialized; the setter raises ReadyForServiceChanged
            // only if the value actually changes.
            ReadyForService = ClientCache.IsInitialized && viewProfileController.Initialized;

            if (!ReadyForService)
                return;

            // Once ready, both handlers are detached, so later changes in the cache or the
            // profiles never reset ReadyForService from here.
            viewProfileController.Changed -= HandleControllerChanged;
            ClientCache.Changed -= HandleControllerChanged;
        }

        public override ViewProfileController ViewProfileController
        {
            get { return viewProfileController; }
        }

        public ConfigController ConfigController
        {
            get { return configController; }
        }

        private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
        {
            // Runs on every customer config change but creates a controller only while the
            // supervisor controller has none; once the returned controller is stored there, later
            // changes skip creation, which keeps the set-once SoftphoneController setter in
            // Session from throwing.
            if (SupervisorController != null && SupervisorController.SoftphoneController == null)
                SupervisorController.SoftphoneController = InitSoftphoneController();
        }

        #region HandlingHeadsetActions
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

        #endregion

        public override void Dispose()
        {
            // Detaches the config handler before the base session releases the softphone wiring
            // and disposes the agent.
            if (configController != null)
            {
                configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
            }

            base.Dispose();
        }
    }
}
