/*
 * Tied to WrapUp; it derives directly from ExtendedState and allows ready, pause, junk marking and
 * outbound call, but not logout. It reports the WrapUp simplified state.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using Core.Enums;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.WrapUp)]
  public class WrapUp : ExtendedState
  {
    public WrapUp(ExtendedStateValues extendedStateValue)
      : base(extendedStateValue)
    {
      ableToSetReady = true;
      ableToPause = true;
      ableToJunking = true;
      ableToOutboundCall = true;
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
