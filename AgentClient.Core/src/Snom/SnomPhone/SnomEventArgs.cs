/*
 * Carries the call details of one phone event; EventsHttpListener fills each property from the
 * query key of the same meaning.
 */
using System;

namespace AgentClient.Core.Snom.SnomPhone
{
    public class SnomEventArgs : EventArgs
    {
        /// <summary>
        /// Properties with private getters can be set by any caller but read only through ToString.
        /// </summary>
        public string CalleeSipUri { private get; set; }

        public string CallerSipUri { get; set; }

        public string ActiveOutgoingIdentitySipUri { private get; set; }
        
        public string ActiveOutgoingIdentityUser { private get; set; }
        
        public string ActiveOutgoingIdentityHost { private get; set; }

        public string CstaId { get; set; }
        
        public string ActiveCallId { get; set; }
        
        public string CalleeDisplayName { get; set; }
        
        public string CallerDisplayName { get; set; }
        
        public string ExpansionModule { get; set; }
        
        public string ActiveCallFunctionKey { get; set; }

        /// <summary>
        /// Prints every property one per line, including the write-only ones, for logging; a null
        /// value prints as empty.
        /// </summary>
        public override string ToString()
        {
            return "CalleeSipUri = " + CalleeSipUri + Environment.NewLine +
                   "CallerSipUri = " + CallerSipUri + Environment.NewLine +
                   "ActiveOutgoingIdentitySipUri = " + ActiveOutgoingIdentitySipUri + Environment.NewLine +
                   "ActiveOutgoingIdentityUser = " + ActiveOutgoingIdentityUser + Environment.NewLine +
                   "ActiveOutgoingIdentityHost = " + ActiveOutgoingIdentityHost + Environment.NewLine +
                   "CstaId = " + CstaId + Environment.NewLine +
                   "ActiveCallId = " + ActiveCallId + Environment.NewLine +
                   "CalleeDisplayName = " + CalleeDisplayName + Environment.NewLine +
                   "CallerDisplayName = " + CallerDisplayName + Environment.NewLine +
                   "ExpansionModule = " + ExpansionModule + Environment.NewLine +
                   "ActiveCallFunctionKey = " + ActiveCallFunctionKey;
                   
        }
    }
}
