/*
 * Tied to WrapUpEndForcedCallReason; it enables only junk marking and switches ACD logout off, so
 * ready, pause and logout all stay false. It reports WrapUp.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using Core.Enums;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.WrapUpEndForcedCallReason)]
  public class WrapupEndForcedCallReason : ExtendedState
  {
    public WrapupEndForcedCallReason(ExtendedStateValues extendedStateValue)
      : base(extendedStateValue)
    {
      ableToJunking = true;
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
