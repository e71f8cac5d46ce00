/*
 * Routes ACD configuration traffic for one agent. The constructor registers handlers for the
 * customer, group and agent configuration responses; each handler casts the message to its
 * concrete type and raises the matching event. Outgoing Require* methods send the corresponding
 * requests, and a login confirmation from the agent is re-raised as AgentReLogin. Dispose detaches
 * the login handler before releasing the base.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ConfigData
{
    public class ConfigDataProxy : ProxyBase
    {
        public event CustomerConfigDataEventHandler CustomerConfigDataReceived;
        public event GroupConfigDataEventHandler GroupConfigDataReceived;
        public event AgentConfigDataEventHandler AgentConfigDataReceived;
		public event EventHandler AgentReLogin;

		public ConfigDataProxy(Agent agent)
            : base(agent)
        {
            RegisterMessageHandler(PowerMessageId.AcdCustomerConfigDataResponse, HandleCustomerConfigData);
            RegisterMessageHandler(PowerMessageId.AcdGroupConfigDataResponse, HandleGroupConfigData);
            RegisterMessageHandler(PowerMessageId.AcdAgentConfigDataResponse, HandleAgentConfigData);
			// This subscription ties the proxy to the agent's lifetime until Dispose removes it.
			agent.LoginConfirmed += HandleLogin;
        }

        ~ConfigDataProxy()
        {
            Dispose();
        }

        /// <summary>
        /// A wrong message type makes the cast throw, which is logged, as are exceptions from
        /// subscribers, so none escapes to the dispatcher.
        /// </summary>
        private void HandleAgentConfigData(object sender, PowerMessage message)
        {
            try
            {
                var configData = (AgentConfig)message;
                AgentConfigDataReceived?.Invoke(this, new AgentConfigEventArgs(configData));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        private void HandleGroupConfigData(object sender, PowerMessage message)
        {
            try
            {
                var configData = (GroupConfig)message;
                // Group data goes through the base helper instead of being invoked directly as the
                // customer and agent events are.
                InvokeEventHandlerUnsynchronized(GroupConfigDataReceived, new AcdGroupConfigEventArgs(configData));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        private void HandleCustomerConfigData(object sender, PowerMessage message)
        {
            try
            {
                var configData = (CustomerConfigData)message;

                CustomerConfigDataReceived?.Invoke(this, new CustomerConfigDataEventArgs(configData));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        public void RequireCustomerConfig()
        {
            Logger.Trace("ConfigDataProxy RequireCustomerConfig (AgentId={0})", AgentId);

            Send(new CustomerConfigDataRequest(GetAgentId));
        }

        /// <summary>
        /// Unlike the other requests, this one passes the current agent id value and the current
        /// config id instead of the id getter.
        /// </summary>
        public void RequireRestServiceConfig()
        {
            Logger.Trace("ConfigDataProxy RequireCustomerConfig (AgentId={0})", AgentId);

            Send(new RestServiceRequest(AgentId, CurrentConfigId));
        }

        public void RequireGroupConfig(int groupId)
        {
            Logger.Trace("ConfigDataProxy RequireGroupConfig: integerValue={0} (AgentId={1})", groupId, AgentId);

            Send(new GroupConfigRequest(GetAgentId, groupId));
        }

        public void RequireAgentConfigData()
        {
            Logger.Trace("ConfigDataProxy RequireAgentConfigData (AgentId={0})", AgentId);

            Send(new AgentConfigRequest(GetAgentId));
        }

		/// <summary>
		/// Each confirmed login, including a repeated one, is forwarded to AgentReLogin subscribers
		/// with the original arguments.
		/// </summary>
		private void HandleLogin(object sender, EventArgs args)
		{
			InvokeEventHandlerUnsynchronized(AgentReLogin, args);
		}

        /// <summary>
        /// The null check covers the case where no agent is available when disposal runs, so
        /// unsubscribing is skipped.
        /// </summary>
        public override void Dispose()
        {
            if (Agent != null)
            {
                Agent.LoginConfirmed -= HandleLogin;
            }

            base.Dispose();
        }
    }
}
