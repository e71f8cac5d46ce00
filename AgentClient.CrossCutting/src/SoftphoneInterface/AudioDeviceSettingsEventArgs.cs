/*
 * Event arguments that wrap an AudioDeviceSettings object. The float Volume is the settings'
 * integer volume, widened.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class AudioDeviceSettingsEventArgs : EventArgs
    {
        private readonly AudioDeviceSettings settings;

        public AudioDeviceSettingsEventArgs(AudioDeviceSettings settings)
        {
            this.settings = settings;
        }

        public AudioDeviceSettings Settings
        {
            get { return this.settings; }
        }

        /// <summary>
        /// Reads through to the wrapped object on every call, so it follows later changes to that
        /// object's Volume. A null settings argument makes this getter throw.
        /// </summary>
        public float Volume
        {
            get { return this.settings.Volume; }
        }
    }
}
