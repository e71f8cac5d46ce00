/*
 * Delivers a dialer TextModuleCollectionResponse to event handlers; the constructor stores the
 * reference as given, with no null check, and the matching property exposes it read-only
 * afterward.
 */
using System;
using AgentClient.Core.Dialer;

namespace AgentClient.Core.CustomEventArgs
{
    public class TextModuleCollectionResponseEventArgs : EventArgs
    {
        private readonly TextModuleCollectionResponse textModuleCollectionResponse;

        public TextModuleCollectionResponseEventArgs(TextModuleCollectionResponse textModuleCollectionResponse)
        {
            this.textModuleCollectionResponse = textModuleCollectionResponse;
        }

        public TextModuleCollectionResponse TextModuleCollectionResponse
        {
            get {
                return textModuleCollectionResponse;
            }
        }
    }
}
