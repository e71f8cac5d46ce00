/*
 * UMS state reported as ProcessingUms. Unlike Idle, Reserved and Waiting, it turns on all three
 * capabilities: adding duration time and marking the message successful or unsuccessful.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Ums.UmsStates
{
  public class Processing : UnifiedMessagingServiceState
  {
    #region constructors / destructors
    public Processing()
    {}
    #endregion
    #region internals properties
    internal override bool AbleToAddUmsDurationTime {
      get { return true; }
    }

    internal override bool AbleToMarkUnsuccessful {
      get { return true; }
    }

    internal override bool AbleToMarkSuccessful{
      get { return true; }
    }
    #endregion

    #region public Properties
    public override UmsStateValues UmsStateValue {
      get { return UmsStateValues.ProcessingUms; }
    }
    #endregion
  }
}
