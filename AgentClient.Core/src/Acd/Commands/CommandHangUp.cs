/*
 * Ends the current call with AcdEndCall, using a fixed parameter value.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    internal class CommandHangUp : AcdCommand
    {
        /// <summary>
        /// Every end-call request carries this fixed value as its whole parameter.
        /// </summary>
        private const string EndmodeBlockAgent = "1";

        internal CommandHangUp(GetId agentId)
            : base(PowerMessageId.AcdEndCall, agentId) { }

        protected override string CommandParameter
        {
            get { return EndmodeBlockAgent; }
        }
    }
}
