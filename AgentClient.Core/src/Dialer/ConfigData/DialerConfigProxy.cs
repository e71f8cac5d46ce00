/*
 * Wraps the agent's messaging for dialer configuration. It registers handlers for three response
 * message ids, sends requests for customer, campaign and agent data, and passes each typed reply
 * on through its own event. Campaign requests are tracked per campaign id so that the same
 * campaign is not requested again while an earlier request still awaits its handshake.
 * ConfigController subscribes to these events and caches the results.
 */
namespace AgentClient.Core.Dialer.ConfigData
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Communication;
    using CrossCutting.Logger;
    using CustomEventArgs;
    using ToGo;

    public class DialerConfigProxy
    {
        #region Implementation

        /// <summary>
        /// Campaign ids with a request in flight; an id is added before sending and removed when
        /// the request's handshake arrives, not when the configuration reply arrives.
        /// </summary>
        private readonly Dictionary<int, CampaignConfigRequest> pendingCampaignConfigRequests;
        private readonly Agent agent;

        public event CustomerConfigurationEventHandler CustomerConfigurationReceived;
        public event CampaignConfigurationsEventHandler CampaignConfigurationsReceived;
        public event AgentConfigurationEventHandler AgentConfigurationsReceived;

        public DialerConfigProxy(Agent agent)
        {
            this.agent = agent;
            pendingCampaignConfigRequests = new Dictionary<int, CampaignConfigRequest>();

            // Each response message id is routed to the handler that casts it to its matching
            // message type.
            agent.RegisterMessageHandler(PowerMessageId.DialerConfigResponse, HandleDialerConfigResponse);
            agent.RegisterMessageHandler(PowerMessageId.CampaignConfigResponse, HandleCampaignConfigResponse);
            agent.RegisterMessageHandler(PowerMessageId.DialerAgentConfigResponse, HandleAgentConfigResponse);
        }

        ~DialerConfigProxy()
        {
            agent.DeregisterMessageHandler(PowerMessageId.DialerConfigResponse, HandleDialerConfigResponse);
            agent.DeregisterMessageHandler(PowerMessageId.CampaignConfigResponse, HandleCampaignConfigResponse);
            agent.DeregisterMessageHandler(PowerMessageId.DialerAgentConfigResponse, HandleAgentConfigResponse);
        }

        #endregion

        #region Customer configuration data

        public void InquiryCustomerConfigData()
        {
            Logger.Trace("DialerConfigProxy InquiryCustomerConfigData DialerAgent={0}", agent);
            agent.Send(new DialerCustomerConfigRequest(agent.GetAgentId));
        }

        private void HandleDialerConfigResponse(object sender, PowerMessage message)
        {
            try
            {
                // The cast throws if the message has another type; the catch logs this and no
                // event is raised.
                var configMessage = (CustomerConfigData)message;
                // Stamps the configuration with this agent's id before listeners see it.
                configMessage.SetAgentId(agent.AgentId);
                if (CustomerConfigurationReceived != null)
                    CustomerConfigurationReceived(this, new CustomerConfigEventArgs(configMessage));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region Campaign configuration data

        /// <summary>
        /// A second inquiry for a campaign already pending is only logged, so several stale checks
        /// for one campaign send a single request.
        /// </summary>
        public void InquiryCampaignConfigData(int campaignId)
        {
            if (!pendingCampaignConfigRequests.ContainsKey(campaignId))
            {
                Logger.Trace("DialerConfigProxy InquiryCampaignConfigData campaignId={0} DialerAgent={1}", campaignId, agent);
                var request = new CampaignConfigRequest(agent.CustomerId, campaignId, null);
                // Recorded before sending, so an inquiry made while the send is under way is also
                // treated as a duplicate.
                pendingCampaignConfigRequests.Add(campaignId, request);

                request.HandShakeReceived += HandleRequest_HandShakeReceived;
                agent.Send(request);
            }
            else
            {
                Logger.Debug("DialerConfigProxy campaignId={0}, AgentId={1} already requested", campaignId, agent.AgentId);
            }
        }

        /// <summary>
        /// Ignores outgoing messages that are not campaign configuration requests.
        /// </summary>
        private void HandleRequest_HandShakeReceived(object sender, OutgoingMessageEventArgs args)
        {
            var campaignConfigRequest = args.Message as CampaignConfigRequest;
            if (campaignConfigRequest == null) return;

            // Every id the request lists is released, so the next inquiry for any of them sends a
            // new request even if the reply is still outstanding.
            foreach (int campaignId in campaignConfigRequest.CampaignIds)
            {
                if (pendingCampaignConfigRequests.Remove(campaignId))
                {
                    Logger.Debug("DialerConfigProxy campaignId={0} removed from pending requests", campaignId);
                }
            }

            // Detaches from the request so the handler is not kept alive by a message that is
            // already done.
            campaignConfigRequest.HandShakeReceived -= HandleRequest_HandShakeReceived;
        }

        private void HandleCampaignConfigResponse(object sender, PowerMessage message)
        {
            try
            {
                // Forwards the whole list of configurations from one reply in a single event; the
                // pending map is not touched here.
                var response = (CampaignConfigResponse)message;
                if (CampaignConfigurationsReceived != null) CampaignConfigurationsReceived(this, new CampaignConfigsEventArgs(response.CampaignConfigs));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region Agent configuration data

        public void InquiryAgentConfigData()
        {
            Logger.Trace("DialerConfigProxy InquiryAgentConfigData DialerAgent={0}", agent);
            agent.Send(new AgentConfigRequest(agent.GetAgentId));
        }

        /// <summary>
        /// A failed cast or a throwing subscriber is logged here and goes no further.
        /// </summary>
        private void HandleAgentConfigResponse(object sender, PowerMessage message)
        {
            try
            {
                var agentConfig = (AgentConfig)message;
                if (AgentConfigurationsReceived != null) AgentConfigurationsReceived(this, new AgentConfigurationEventArgs(agentConfig));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion
    }
}
