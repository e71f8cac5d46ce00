/*
 * Tied to OutboundAgentConnected; it keeps OutboundAgentAlerting's rights unchanged (hang up,
 * ready, pause and logout) and only switches the simplified state to Call.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.OutboundAgentConnected)]
  public class OutboundAgentConnected : OutboundAgentAlerting
  {
    public OutboundAgentConnected(ExtendedStateValues extendedStateValue)
      : base(extendedStateValue)
    {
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
