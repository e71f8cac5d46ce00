/*
 * Passes one ITapiLine, fixed at construction, to event handlers through the read-only TapiLine
 * property.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.TapiCore;

    public class TapiLineEventArgs : EventArgs
    {
        private readonly ITapiLine tapiLine;

        public TapiLineEventArgs(ITapiLine tapiLine)
        {
            this.tapiLine = tapiLine;
        }

        public ITapiLine TapiLine => this.tapiLine;
    }
}
