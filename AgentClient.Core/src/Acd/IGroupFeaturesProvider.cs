/*
 * Exposes the current group features plus a GroupFeaturesChanged event that carries
 * AcdGroupFeaturesEventArgs.
 */
using System;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd
{
    public interface IGroupFeaturesProvider
    {
        event EventHandler<AcdGroupFeaturesEventArgs> GroupFeaturesChanged;
        IGroupFeatures GroupFeatures { get; }
    }
}
