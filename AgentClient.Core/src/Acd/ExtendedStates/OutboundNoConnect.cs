/*
 * Abstract base for failed outbound attempts: it adds outbound calling to ReadyLogoutPause, and
 * AbleToHangUp returns true through an override rather than through the field.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  public abstract class OutboundNoConnect : ReadyLogoutPause
  {
    protected OutboundNoConnect(ExtendedStateValues extendedStateValue) : base(extendedStateValue)
    {
      ableToOutboundCall = true;
    }

    public override bool AbleToHangUp
    {
      get { return true; }
    }
  }
}
