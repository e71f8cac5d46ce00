/*
 * UMS state reported as WaitingForUms; it overrides none of the capability flags, so all of them
 * stay false.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Ums.UmsStates
{
  public class Waiting : UnifiedMessagingServiceState
  {
    #region constructors / destructors
    public Waiting()
    {}
    #endregion
    #region public properties
    public override UmsStateValues UmsStateValue {
      get { return UmsStateValues.WaitingForUms; }
    }
    #endregion
  }
}
