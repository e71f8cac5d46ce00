/*
 * Tied to Whispering; on top of ReadyLogoutPause it allows hang up, blind transfer, hold and
 * inquiry call, and it reports PreparingCall rather than Call.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Whispering)]
  public class Whispering : ReadyLogoutPause
  {
    public Whispering(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToHangUp = true;
      ableToBlindTransfer = true;
      ableToHoldCall = true;
      ableToInquiryCall = true;
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.PreparingCall;
      }
    }
  }
}
