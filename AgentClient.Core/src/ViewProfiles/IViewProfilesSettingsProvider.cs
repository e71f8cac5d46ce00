using System;

namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// Holds the view profile settings of the agent's configuration and tells when they change.
    /// </summary>
    public interface IViewProfilesSettingsProvider
    {
        event EventHandler ViewProfilesSettingsChanged;

        ViewProfilesSettings ViewProfilesSettings { get; }
    }
}
