/*
 * Event arguments that carry voice-quality settings typed by their interface, so any
 * IVoiceQualitySettings implementation can be passed, not only VoiceQualitySettings.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class VoiceQualitySettingsEventArgs : EventArgs
    {
        private readonly IVoiceQualitySettings settings;

        public VoiceQualitySettingsEventArgs(IVoiceQualitySettings settings)
        {
            this.settings = settings;
        }

        public IVoiceQualitySettings Settings
        {
            get { return this.settings; }
        }
    }
}
