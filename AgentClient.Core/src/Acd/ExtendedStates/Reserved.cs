/*
 * Tied to Reserved; it reuses every Free right and the NoCall simplified state, though
 * IsConnectedState counts Reserved as connected.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using Core.Enums;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Reserved)]
  public class Reserved : Free
  {
    public Reserved(ExtendedStateValues extendedStateValue) : base(extendedStateValue)
    {
    }
  }
}
