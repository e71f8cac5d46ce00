/*
 * Command that asks the server to release a to-go record, identified only by the record's ToGoId.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    public class NewCallRelease : Command
    {
        private readonly NewCall newCall;

        public NewCallRelease(GetId agentId, NewCall newCall, System.AsyncCallback callback) 
            : base(PowerMessageId.ReleaseToGo, agentId, callback)
	    {
            this.newCall = newCall;
        }

        /// <summary>
        /// Sends just the converted ToGoId; no other field of newCall goes to the server.
        /// </summary>
        protected override string CommandParameter
        {
            get
            {
                return OutgoingMessage.Convert(newCall.ToGoId);
            }
        }
    }
}
