/*
 * State class tied to ExtendedStateValues.Alerting by its attribute. On top of the ready, pause
 * and logout rights from ReadyLogoutPause, it allows answering and blind transfer, and it reports
 * PreparingCall.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Alerting)]
  public class Alerting : ReadyLogoutPause
  {
    public Alerting(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToBlindTransfer = true;
      ableToAnswerCall = true;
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
