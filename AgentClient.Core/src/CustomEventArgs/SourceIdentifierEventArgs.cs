/*
 * Wraps a SourceIdentifier for an event; the internal constructor lets only this assembly create
 * these args, while any code can read the value.
 */
using System;
using AgentClient.Core.Ums;

namespace AgentClient.Core.CustomEventArgs
{
    public class SourceIdentifierEventArgs : EventArgs
    {
        private readonly SourceIdentifier sourceIdentifier;

        internal SourceIdentifierEventArgs(SourceIdentifier sourceIdentifier)
        {
            this.sourceIdentifier = sourceIdentifier;
        }

        public SourceIdentifier SourceIdentifier
        {
            get {
                return sourceIdentifier;
            }
        }
    }
}
