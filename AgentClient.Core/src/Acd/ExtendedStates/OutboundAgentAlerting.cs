/*
 * Tied to OutboundAgentAlerting; it adds only hang up to the ReadyLogoutPause rights and reports
 * PreparingCall. OutboundAgentConnected inherits these rights.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.OutboundAgentAlerting)]
  public class OutboundAgentAlerting : ReadyLogoutPause
  {
    public OutboundAgentAlerting(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToHangUp = true;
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
