/*
 * Passes one ITapiCall, fixed at construction, to event handlers through the read-only TapiCall
 * property.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.TapiCore;

    public class TapiCallEventArgs : EventArgs
    {
        private readonly ITapiCall tapiCall;

        public TapiCallEventArgs(ITapiCall tapiCall)
        {
            this.tapiCall = tapiCall;
        }

        public ITapiCall TapiCall => this.tapiCall;
    }
}
