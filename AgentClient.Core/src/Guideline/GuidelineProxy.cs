/*
 * Connects the guideline feature to the ACD connection and to the configuration controller.
 * Incoming GuidelineResponse messages are cast and republished as GuidelineResponseReceived, and
 * configuration changes are republished as GuidelineConfigurationChanged carrying the config
 * controller's current configuration. Outbound, InquireGuideline asks for one guideline and
 * UpdateGuidelineResult sends an agent's answers for a call, both as commands sent through the
 * base class with the agent id.
 */
namespace AgentClient.Core.Guideline
{
    using System;

    using Acd.ConfigData;
    using Common;
    using CrossCutting.Logger;
    using CustomEventArgs;

    using Communication;

    /// <summary>
    /// Signature of the configuration-changed event; its args class does not derive from EventArgs.
    /// </summary>
    public delegate void GuidelineConfigurationHandler(object sender, GuidelineConfigurationChangedArgs args);
    public delegate void GuidelineResponseEventHandler(object sender, GuidelineResponseEventArgs args);

    /// <summary>
    /// Proxy to the Acd service
    /// </summary>
    internal class GuidelineProxy : ProxyBase
    {
        /// <summary>
        /// Remote configuration controller
        /// </summary>
        private readonly ConfigController configController;

        /// <summary>
        /// Event raised when GuidelineConfiguration was sent from AcdServer
        /// </summary>
        public event GuidelineConfigurationHandler GuidelineConfigurationChanged;
        
        /// <summary>
        /// Guideline received from acd service
        /// </summary>
        public event GuidelineResponseEventHandler GuidelineResponseReceived;

        /// <summary>
        /// Construct an instance
        /// </summary>
        /// <param name="agent">The logged in agent</param>
        internal GuidelineProxy(Agent agent, ConfigController configController)
            :base(agent)
        {
            this.configController = configController;

            // Register event handlers
            
            if (configController != null)
                configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
            
            // Messages with the GuidelineResponse id are routed to HandleGuidelineResponse.
            RegisterMessageHandler(PowerMessageId.GuidelineResponse, HandleGuidelineResponse);

            // Runs the config-changed path once during construction; it raises the event only if a
            // handler is already attached.
            HandleCustomerConfigDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GuidelineProxy()
        {
            // The subscription made in the constructor is removed before the base Dispose runs.
            if (configController != null)
                configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;

            Dispose();
        }

        /// <summary>
        /// Handle incoming Guideline from AcdServer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        private void HandleGuidelineResponse(object sender, PowerMessage message)
        {
            // Registered only for the GuidelineResponse id, so the message is expected to be the
            // parsed GuidelineResponse; any other type throws InvalidCastException here.
            var response = (GuidelineResponse)message;
            
            InvokeGuidelineResponseReceived(new GuidelineResponseEventArgs(response));
        }

        public void InvokeGuidelineResponseReceived(GuidelineResponseEventArgs args)
        {
            try
            {
                // Copying the delegate first keeps a handler removed on another thread from making
                // the null check stale; exceptions from subscribers are logged here instead of
                // reaching the message dispatcher.
                GuidelineResponseEventHandler handler = GuidelineResponseReceived;
                if (handler != null) handler(this, args);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
               
        /// <summary>
        /// Request a Guideline from AcdService
        /// </summary>
        /// <param name="guidelineId"></param>
        public void InquireGuideline(int guidelineId)
        {
            Logger.Trace("GuidelineProxy InquireGuideline GuidelineId={0}", guidelineId);
            // The request carries the agent id getter and the guideline id and no completion
            // callback; the answer comes back later as a GuidelineResponse message.
            Send(new GuidelineRequest(GetAgentId, guidelineId, null));            
        }

        public void UpdateGuidelineResult(IGuidedCall call, GuidelineResult guidelineResult)
        {
            Logger.Trace("GuidelineProxy UpdateGuidelineResult CallId={0}, GuideLineId={1}",
                call.CallId, guidelineResult.GuideLineId);
            // The call's node and call id identify which call the result belongs to.
            Send(new GuidelineResultUpdate(GetAgentId, call.Node, call.CallId, guidelineResult, null));            
        }

        /// <summary>
        /// Configuration data changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
        {
            try
            {
                // With no subscriber there is no work, so the configuration is not even read.
                if (GuidelineConfigurationChanged == null) return;
                GuidelineConfiguration guidelineConfiguration = configController.GuidelineConfiguration;

                GuidelineConfigurationChanged(this, new GuidelineConfigurationChangedArgs(guidelineConfiguration));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        public override string ToString()
        {
            return string.Format("GuidelineProxy (AgentId={0})", AgentId);
        }

        public GuidelineConfiguration GuidelineConfiguration
        {
            get { return configController.GuidelineConfiguration; }
        }

        public bool GuidelineSaveNotBeforeComplete
        {
            // Falls back to false when no config controller was supplied.
            get { return configController != null && configController.GuidelineSaveNotBeforeComplete; }
        }
    }


    /// <summary>
    /// Carries the configuration that was current when the change was raised.
    /// </summary>
    public class GuidelineConfigurationChangedArgs
    {
        private readonly GuidelineConfiguration guidelineConfiguration;

        public GuidelineConfigurationChangedArgs(GuidelineConfiguration guidelineConfiguration)
        {
            this.guidelineConfiguration = guidelineConfiguration;
        }

        public GuidelineConfiguration GuidelineConfiguration
        {
            get
            {
                return guidelineConfiguration;
            }
        }
    }

    /// <summary>
    /// Wraps a parsed response for GuidelineResponseReceived; GuidelineController reads its
    /// GuideLine and GuidelineId.
    /// </summary>
    public class GuidelineResponseEventArgs : EventArgs
    {
        private readonly GuidelineResponse guidelineResponse;

        public GuidelineResponseEventArgs(GuidelineResponse guidelineResponse)
        {
            this.guidelineResponse = guidelineResponse;
        }
        
        public GuidelineResponse GuidelineResponse
        {
            get { return guidelineResponse; }
        }
    }
}
