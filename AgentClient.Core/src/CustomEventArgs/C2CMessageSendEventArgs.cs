/*
 * Wraps a C2CMessageSend message for an event; because the setter is private, only the constructor
 * assigns it.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class C2CMessageSendEventArgs : EventArgs
    {
        public C2CMessageSend C2CMessage { get; private set; }
        public C2CMessageSendEventArgs(C2CMessageSend message)
        {
            C2CMessage = message;
        }
    }
}
