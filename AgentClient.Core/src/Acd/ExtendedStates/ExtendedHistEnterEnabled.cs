namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  /// <summary>
  /// Told during a connected call once the call notes may be entered; the call goes on as
  /// connected, with the same call actions.
  /// </summary>
  [ExtendedState(ExtendedStateValue = ExtendedStateValues.ExtendedHistEnterEnabled)]
  public class ExtendedHistEnterEnabled : Connected
  {
    public ExtendedHistEnterEnabled(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
    }
  }
}
