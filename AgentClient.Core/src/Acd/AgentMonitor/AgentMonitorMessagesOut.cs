/*
 * Declares the start and stop requests for agent monitoring; each only passes its message id and
 * an agent-id delegate to MessageRequest and adds no data or behaviour of its own.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.AgentMonitor
{
    class AgentMonitorStart : MessageRequest
    {
        internal AgentMonitorStart(GetId getAgentId) : base(PowerMessageId.AcdAgentMonitorStart, getAgentId)
        {
        }
    }

    public class AgentMonitorStop : MessageRequest
    {
        internal AgentMonitorStop(GetId getAgentId) : base(PowerMessageId.AcdAgentMonitorStop, getAgentId)
        {
        }
    }
}
