/*
 * Abstract base for call-related states: it grants setting ready, pausing and logging out, and
 * subclasses add their call controls on top.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using Core.Enums;

  public abstract class ReadyLogoutPause : ExtendedState
  {
    protected ReadyLogoutPause(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToSetReady = true;
      ableToPause = true;
      ableToLogout = true;
    }
  }
}
