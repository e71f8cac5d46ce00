/*
 * Tied to Mute; on top of ReadyLogoutPause it allows back, junk marking, hang up, blind transfer
 * and inquiry call, and it reports Call. Hold and ableToMute stay false here.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Mute)]
  public class Mute : ReadyLogoutPause
  {
    public Mute(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToBack = true;
      ableToJunking = true;
      ableToHangUp = true;
      ableToBlindTransfer = true;
      ableToInquiryCall = true;
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.Call;
      }
    }
  }
}
