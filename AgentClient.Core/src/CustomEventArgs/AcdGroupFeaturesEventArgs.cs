/*
 * Wraps an IGroupFeatures instance for an event; only the constructor can assign the reference.
 */
using System;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
    public class AcdGroupFeaturesEventArgs : EventArgs
    {
        public IGroupFeatures GroupFeatures { get; private set; }

        public AcdGroupFeaturesEventArgs(IGroupFeatures groupFeatures)
        {
            GroupFeatures = groupFeatures;
        }
    }
}
