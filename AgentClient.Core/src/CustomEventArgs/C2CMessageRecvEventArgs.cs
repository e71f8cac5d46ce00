/*
 * Event data that wraps one received C2CMessageSend, set once at construction and read-only to
 * handlers.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class C2CMessageRecvEventArgs : EventArgs
    {
        public C2CMessageSend C2CMessage
        {
            get; private set;
        }

        public C2CMessageRecvEventArgs(C2CMessageSend message)
        {
            C2CMessage = message;
        }
    }
}
