/*
 * Voice processing switches are typed int rather than bool, so their allowed values are not fixed
 * here.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
  public interface IVoiceQualitySettings
  {
    int EchoCancellationEnabled { get; set; }

    int NoiseReductionEnabled { get; set; }

    int AutomaticGainControlEnabled { get; set; }
  }
}
