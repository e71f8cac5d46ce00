/*
 * Event arguments that carry one integer volume. It is stored as given, with none of the 0..100
 * clamping that AudioDeviceSettings.Volume applies.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class AudioDeviceVolumeEventArgs : EventArgs
    {
        private readonly int volume;

        public AudioDeviceVolumeEventArgs(int volume)
        {
            this.volume = volume;
        }

        public int Volume
        {
            get { return this.volume; }
        }
    }
}
