/*
 * Tied to IdleOffline, with Idle's rights and the Offline simplified state. The parameterless
 * constructor fixes the value to IdleOffline, so no value needs to be passed.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.IdleOffline)]
  public class IdleOffline : Idle
  {
    public IdleOffline()
      : base(ExtendedStateValues.IdleOffline)
    {
    }

    public IdleOffline(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.Offline;
      }
    }
  }
}
