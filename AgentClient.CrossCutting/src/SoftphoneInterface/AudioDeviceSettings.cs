/*
 * Holds one audio device's name, mute flag and volume. The name and mute flag are fixed at
 * construction, but volume can change later. The Volume setter clamps to 0..100, while the
 * constructor stores its argument as given, so an out-of-range start value stays until Volume is
 * next set.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    /// <summary>
    /// Audio Device settings such as volume, name and enabled.
    /// </summary>
    [Serializable]
    public class AudioDeviceSettings
    {
        private readonly bool mute;

        private readonly string deviceName;

        private int volume;

        public AudioDeviceSettings(int volume, bool mute, string deviceName)
        {
            this.volume = volume;
            this.deviceName = deviceName;
            this.mute = mute;
        }

        public string DeviceName
        {
            get { return this.deviceName; }
        }

        public bool Muted
        {
            get { return this.mute; }
        }

        public int Volume
        {
            get
            {
                return this.volume;
            }

            set
            {
                // Setting 150 stores 100, setting -5 stores 0, and setting 42 stores 42.
                if (value > 100)
                {
                    value = 100;
                }

                if (value < 0)
                {
                    value = 0;
                }

                this.volume = value;
            }
        }
    }
}
