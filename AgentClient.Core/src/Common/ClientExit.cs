/*
 * Outgoing ClientExit message completed through an AsyncResultHandshake around the callback. Its
 * data is the agent id, fetched from the delegate each time Data is read and formatted with the
 * "d" specifier.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common
{
    public class ClientExit : OutgoingMessage
    {
        private readonly GetId getAgentId;

        public ClientExit(GetId getAgentId, AsyncCallback callback)
            : base(PowerMessageId.ClientExit, new AsyncResultHandshake(callback))
        {
            this.getAgentId = getAgentId;
        }

        public override string Data
        {
            get { return getAgentId.Invoke().ToString("d"); }
        }
    }
}
