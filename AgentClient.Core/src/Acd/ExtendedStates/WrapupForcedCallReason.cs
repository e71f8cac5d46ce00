/*
 * Tied to WrapUpForcedCallReason; it switches ACD logout off and enables nothing, so the only true
 * flag left is the default meet-me start. It reports WrapUp.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.WrapUpForcedCallReason)]
  public class WrapupForcedCallReason : ExtendedState
  {
    public WrapupForcedCallReason(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToAcdLogout = false;
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.WrapUp;
      }
    }
  }
}
