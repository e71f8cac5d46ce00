/*
 * Tied to OnHold; on top of ReadyLogoutPause it allows back, junk marking, hang up, transfer and
 * inquiry call, and it reports Call. Unlike Mute, it offers transfer rather than blind transfer.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.OnHold)]
  public class Onhold : ReadyLogoutPause
  {
    public Onhold(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToBack = true;
      ableToJunking = true;
      ableToHangUp = true;
      ableToTransfer = true;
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
