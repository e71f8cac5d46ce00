/*
 * UMS state reported as ReservedForMessage, with every capability flag left at the base default of
 * false.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Ums.UmsStates
{
  public class Reserved : UnifiedMessagingServiceState
  {
    #region constructors / destructors
    public Reserved()
    {}
    #endregion
    #region public properties
    public override UmsStateValues UmsStateValue {
      get { return UmsStateValues.ReservedForMessage; }
    }
    #endregion
  }
}
