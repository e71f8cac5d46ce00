/*
 * Pairs an ACD outbound type with an outbound error for event handlers; both properties have
 * private setters, so only the constructor assigns them.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class OutboundErrorEventArgs : EventArgs
    {
        public AcdOutboundType Type
        {
            get; 
            private set;
        }
        
        public OutboundError Error
        {
            get; 
            private set;
        }

        public OutboundErrorEventArgs(AcdOutboundType acdOutboundType, OutboundError outboundError)
        {
            this.Type = acdOutboundType;
            this.Error = outboundError;
        }
    }
}
