/*
 * Tied to IdleTime; it has the same Idle rights and Offline simplified state as IdleOffline and
 * differs only in its stored enum value.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
    using Core.Enums;
    using Communication;
    
    [ExtendedState(ExtendedStateValue = ExtendedStateValues.IdleTime)]
    public class IdleTime : Idle
    {
      public IdleTime(ExtendedStateValues extendedStateValue)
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
