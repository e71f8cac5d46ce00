/*
 * Abstract base for UMS states: each subclass reports its enum value, and the three capability
 * flags stay false unless a state overrides them.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.Ums.UmsStates
{
  public abstract class UnifiedMessagingServiceState
  {
    #region constructors / destructors
    protected UnifiedMessagingServiceState()
    {}
    #endregion
    #region internals properties
    internal virtual bool AbleToAddUmsDurationTime {
      get { return false; }
    }

    internal virtual bool AbleToMarkUnsuccessful {
      get { return false; }
    }

    internal virtual bool AbleToMarkSuccessful {
      get { return false; }
    }
    #endregion
    #region public Properties
    public abstract UmsStateValues UmsStateValue { get; }
    #endregion

    #region public methods
    public override string ToString()
    {
      // Prints the enum name followed by its numeric value in parentheses, because "d" formats an
      // enum as a number.
      return string.Format("{0} ({1})", UmsStateValue, UmsStateValue.ToString("d"));
    }
    #endregion
  }
}
