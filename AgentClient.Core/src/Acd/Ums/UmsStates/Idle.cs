/*
 * UMS state reported as Idle; it keeps the base class's false capability flags.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Ums.UmsStates
{
  public class Idle : UnifiedMessagingServiceState
  {
    #region constructors / destructors
    public Idle()
    {}
    #endregion
    #region public Properties
    public override UmsStateValues UmsStateValue {
      get { return UmsStateValues.Idle; }
    }
    #endregion
  }
}
