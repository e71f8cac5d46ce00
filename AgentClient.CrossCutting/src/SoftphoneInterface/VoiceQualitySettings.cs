/*
 * Holds three voice-processing switches as integers and implements IVoiceQualitySettings. The
 * parameterless constructor turns echo cancellation and noise reduction on (1) and automatic gain
 * control off (0). The other constructor takes all three as given. Nothing limits the values to 0
 * or 1, and ToString prints them as name=value pairs.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    public class VoiceQualitySettings : IVoiceQualitySettings
    {
        public int EchoCancellationEnabled { get; set; }

        public int NoiseReductionEnabled { get; set; }

        public int AutomaticGainControlEnabled { get; set; }

        public VoiceQualitySettings()
        {
            this.EchoCancellationEnabled = 1;
            this.NoiseReductionEnabled = 1;
            this.AutomaticGainControlEnabled = 0;
        }

        public VoiceQualitySettings(int echoCancellationEnabled, int noiseReductionEnabled, int automaticGainControlEnabled)
        {
            this.EchoCancellationEnabled = echoCancellationEnabled;
            this.NoiseReductionEnabled = noiseReductionEnabled;
            this.AutomaticGainControlEnabled = automaticGainControlEnabled;
        }

        public override string ToString()
        {
            // With the defaults this yields "EchoCancellationEnabled=1, NoiseReductionEnabled=1,
            // AutomaticGainControlEnabled=0".
            return string.Format(
                "EchoCancellationEnabled={0}, NoiseReductionEnabled={1}, AutomaticGainControlEnabled={2}",
                this.EchoCancellationEnabled, this.NoiseReductionEnabled, this.AutomaticGainControlEnabled);
        }
    }
}
