/*
 * Builds the ACD command that asks to start blending for the agent; it adds no parameters of its
 * own.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Blending
{
    public class StartBlendingRequest : AcdCommand
    {
        public StartBlendingRequest(GetId agentId) : base(PowerMessageId.AcdTransitStartBlending, agentId) { }
    }
}
