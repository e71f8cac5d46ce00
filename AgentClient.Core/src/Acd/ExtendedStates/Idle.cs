/*
 * Abstract base for the offline states: allows logout and ACD login, and switches off the ACD
 * logout that ExtendedState enables by default.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using Core.Enums;

  public abstract class Idle : ExtendedState
  {
    protected Idle(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToLogout = true;
      ableToAcdLogin = true;
      ableToAcdLogout = false;
    }
  }
}
