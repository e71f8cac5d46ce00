/*
 * Tied to Free; it derives directly from ExtendedState and allows pause, logout, outbound call and
 * picking calls and UMS items, but not setting ready. It reports NoCall, and Reserved reuses all
 * of this.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Free)]
  public class Free : ExtendedState
  {
    public Free(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToPause = true;
      ableToLogout = true;
      ableToOutboundCall = true;
      ableToPickCall = true;
      ableToPickUms = true;
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.NoCall;
      }
    }
  }
}
