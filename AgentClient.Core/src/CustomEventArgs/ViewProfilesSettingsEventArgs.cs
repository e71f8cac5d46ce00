/*
 * Passes a ViewProfilesSettings object, set at construction, to event handlers through a read-only
 * property of the same name, with no way to replace it.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.ViewProfiles;

    public class ViewProfilesSettingsEventArgs : EventArgs
    {
        private readonly ViewProfilesSettings viewProfilesSettings;

        public ViewProfilesSettingsEventArgs(ViewProfilesSettings viewProfilesSettings)
        {
            this.viewProfilesSettings = viewProfilesSettings;
        }

        public ViewProfilesSettings ViewProfilesSettings => this.viewProfilesSettings;
    }
}
