/*
 * Wraps one TakeoverResponse for event handlers. The reference is kept as given and returned
 * unchanged by the read-only property.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.Dialer.Takeover;

    public class TakeoverResponseEventArgs : EventArgs
    {
        private readonly TakeoverResponse takeoverResponse;

        public TakeoverResponseEventArgs(TakeoverResponse takeoverResponse)
        {
            this.takeoverResponse = takeoverResponse;
        }

        public TakeoverResponse TakeoverResponse
        {
            get { return this.takeoverResponse; }
        }
    }
}
