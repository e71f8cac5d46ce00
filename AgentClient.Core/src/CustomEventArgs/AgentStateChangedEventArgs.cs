/*
 * Reports an agent state for a given Service in one of two forms, chosen by which constructor
 * runs: a dialer AgentStateValue or a SimplifiedAgentStateValues.
 */
using System;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentStateChangedEventArgs : EventArgs
    {
        private readonly AgentStateValue agentDialerStateValue;
        private readonly SimplifiedAgentStateValues simplifiedAgentStateValue;
        private readonly Service service;

        /// <summary>
        /// Only the dialer state is set here; SimplifiedAgentStateValue stays at its type's
        /// default, so handlers must know which form was supplied.
        /// </summary>
        public AgentStateChangedEventArgs(AgentStateValue agentDialerStateValue, Service service)
        {
            this.agentDialerStateValue = agentDialerStateValue;
            this.service = service;
        }

        /// <summary>
        /// In this case it is AgentDialerStateValue that keeps its type's default value.
        /// </summary>
        public AgentStateChangedEventArgs(SimplifiedAgentStateValues simplifiedAgentStateValue, Service service)
        {
            this.simplifiedAgentStateValue = simplifiedAgentStateValue;
            this.service = service;
        }

        public Service Service
        {
            get {
                return service;
            }
        }

        public SimplifiedAgentStateValues SimplifiedAgentStateValue
        {
            get {
                return simplifiedAgentStateValue;
            }
        }

        public AgentStateValue AgentDialerStateValue
        {
            get {
                return agentDialerStateValue;
            }
        }
    }
}
