/*
 * Tied to Pause; it allows ready, pause, logout, outbound call and UMS picking, and reports
 * NoCall. It carries an optional BreakReason that only code in this assembly can set. When no
 * reason is set, IsProductive gives false and BreakReasonCode gives an empty string.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using AgentClient.Core.Communication;
  using AgentClient.Core.Common;
  using Core.Enums;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Pause)]
  public class Pause : ExtendedState
  {
    private BreakReason breakReason;

    public Pause(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToSetReady = true;
      ableToPause = true;
      ableToLogout = true;
      ableToOutboundCall = true;
      ableToPickUms = true;
      breakReason = null;
    }

    public BreakReason BreakReason
    {
      get
      {
        return breakReason;
      }
      internal set
      {
        breakReason = value;
      }
    }

    public bool IsProductive
    {
      get
      {
        return breakReason != null && breakReason.Productive;
      }
    }

    public string BreakReasonCode
    {
      get
      {
        return breakReason != null ? breakReason.Code : string.Empty;
      }
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.NoCall;
      }
    }

    /// <summary>
    /// Replaces the shallow base clone with a new Pause built through the constructor. That resets
    /// the flags and takes a fresh timestamp from the clock rather than copying the original's, and
    /// the break reason reference is then shared.
    /// </summary>
    public override object Clone()
    {
      var newPause = new Pause(Value);
      newPause.BreakReason = breakReason;

      return newPause;
    }
  }
}
