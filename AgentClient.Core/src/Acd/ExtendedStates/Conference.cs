/*
 * Tied to Conference; on top of ReadyLogoutPause it allows transfer and back, and it reports Call.
 * Hang up, mute and hold stay false here.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Conference)]
  public class Conference : ReadyLogoutPause
  {
    public Conference(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToTransfer = true;
      ableToBack = true;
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
