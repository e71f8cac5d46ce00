/*
 * Tied to OutboundNoConnectNoAnswer; like the other no-connect outcomes, it takes its rights from
 * OutboundNoConnect unchanged and reports Call.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.OutboundNoConnectNoAnswer)]
  public class OutboundNoConnectNoAnswer : OutboundNoConnect
  {
    public OutboundNoConnectNoAnswer(ExtendedStateValues extendedStateValue)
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
