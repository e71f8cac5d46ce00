/*
 * Tied to Calling; it adds no rights beyond ReadyLogoutPause's ready, pause and logout, so no
 * call-control action is offered, and it reports PreparingCall.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Calling)]
  public class Calling : ReadyLogoutPause
  {
    public Calling(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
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
