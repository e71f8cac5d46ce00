/*
 * Requests an agent's call history and result statistics for a time range, and raises one event
 * for each kind of reply. Both request methods send through the base proxy using the agent id.
 * Incoming messages are routed by their response id to typed handlers, which cast the message and
 * wrap it in event args. General responses to either request are forwarded unchanged to the base
 * class's general response notification. Whether campaign names may be shown is read live from the
 * customer config.
 */
using System;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.Statistic
{
    internal class DialerStatisticProxy : ProxyBase
    {
        private readonly Dialer.ConfigData.ConfigController configController;

        public event EventHandler<DialerAgentCallHistoryEventArgs> AgentCallHistoryReceived;

        public event EventHandler<AgentResultStatisticEventArgs> AgentResultStatisticReceived;

        public DialerStatisticProxy(Agent agent, Dialer.ConfigData.ConfigController configController)
            : base(agent)
        {
            this.configController = configController;
            RegisterMessageHandler(PowerMessageId.DialerAgentCallHistoryResponse, HandleAgentCallHistoryResponse);
            RegisterMessageHandler(PowerMessageId.DialerAgentResultStatisticResponse, HandleAgentResultStatisticResponse);
            // General responses are registered under the same ids as the typed replies, so errors
            // for either request reach subscribers of the base proxy's general response event.
            RegisterGeneralResponseHandler(PowerMessageId.DialerAgentCallHistoryResponse, HandleDialerAgentCallHistoryGeneralResponse);
            RegisterGeneralResponseHandler(PowerMessageId.DialerAgentResultStatisticResponse, HandleDialerAgentResultStatisticGeneralResponse);
        }

        private void HandleDialerAgentResultStatisticGeneralResponse(object sender, PowerMessage message)
        {
            InvokeGeneralResponseReceived((GeneralResponse)message);
        }

        private void HandleDialerAgentCallHistoryGeneralResponse(object sender, PowerMessage message)
        {
            InvokeGeneralResponseReceived((GeneralResponse)message);
        }

        public void RequireAgentStatisticRequest(DateTime start, DateTime stop)
        {
            // Start and stop bound the period the server reports on; they are passed through
            // without checking their order.
            Send(new DialerAgentCallHistoryRequest(GetAgentId, start, stop));
        }

        public void RequireAgentResultStatisticRequest(DateTime start, DateTime stop)
        {
            Send(new DialerAgentResultStatisticRequest(GetAgentId, start, stop));
        }

        private void HandleAgentResultStatisticResponse(object sender, PowerMessage message)
        {
            var statisticHistory = (DialerAgentResultStatistic)message;
            // The cast assumes the message registered under this id is always a
            // DialerAgentResultStatistic, and an event is raised only when there are subscribers.
            if (AgentResultStatisticReceived != null)
                AgentResultStatisticReceived(this, new AgentResultStatisticEventArgs(statisticHistory));
        }

        private void HandleAgentCallHistoryResponse(object sender, PowerMessage message)
        {
            var callHistory = (DialerAgentCallHistory)message;
            if (AgentCallHistoryReceived != null)
                AgentCallHistoryReceived(this, new DialerAgentCallHistoryEventArgs(callHistory));
        }

        public bool CampaignNamesVisible
        {
            // This value is read from the config on each access, so a config change shows up
            // without recreating the proxy.
            get { return configController.CustomerConfig.CampaignNamesVisible; }
        }
    }
}
