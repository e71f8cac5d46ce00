/*
 * Defines the base of the agent state objects and the attribute that ties each concrete state
 * class to one ExtendedStateValues value. Each subclass constructor switches on protected ableTo
 * fields, and the AbleTo properties read them back, so a state's permitted actions are fixed at
 * construction unless a subclass overrides a property. SignificantProperty turns the attribute's
 * enum value into an int, the same kind of number that ExtendedStateFactory.Create receives.
 * Instances also carry a creation timestamp, compare by their enum value, and can be cloned.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using System;
  using Core.Enums;
  using AgentClient.Core.Communication;
  using AgentClient.Core.Annotations;

  /// <summary>
  /// The attribute is single-use and Inherited is false, so derived classes such as
  /// OutboundAgentConnected and Reserved must declare their own value rather than pick up their
  /// parent's.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
  [MeansImplicitUse]
  public class ExtendedStateAttribute : MessageFactoryAttribute
  {
    private ExtendedStateValues extendedStateValue;

    public ExtendedStateValues ExtendedStateValue
    {
      get
      {
        return extendedStateValue;
      }
      set
      {
        extendedStateValue = value;
      }
    }

    /// <summary>
    /// The enum value cast to its underlying integer.
    /// </summary>
    public override int SignificantProperty
    {
      get
      {
        return (int)extendedStateValue;
      }
    }
  }

  public abstract class ExtendedState : IExtendedState, IComparable
  {
    /// <summary>
    /// These flags start false by field default, and each subclass constructor switches on what its
    /// state allows. Only ableToAcdLogout and ableToStartMeetMe start true; Idle and the forced
    /// wrap-up states turn ableToAcdLogout off.
    /// </summary>
    protected bool ableToAcdLogin;
    protected bool ableToSetReady;

    protected bool ableToPause;
    protected bool ableToAnswerCall;
    protected bool ableToPickCall;
    protected bool ableToPickUms;
    protected bool ableToOutboundCall;
    protected bool ableToTransfer;
    protected bool ableToBlindTransfer;
    protected bool ableToInquiryCall;
    protected bool ableToConsult;
    protected bool ableToHoldCall;
    protected bool ableToConferencing;
    protected bool ableToBack;

    protected bool ableToMute;
    protected bool ableToHangUp;
    protected bool ableToRecording;
    protected bool ableToJunking;

    protected bool ableToLogout;
    protected bool ableToAcdLogout = true;

    protected bool ableToStopRecordingEvaluation;
    protected bool ableToStartMeetMe = true;
    private readonly ExtendedStateValues value;
    /// <summary>
    /// Taken from the local clock (DateTime.Now, not UTC) when the object is built; ChangeTimeStamp
    /// can overwrite it.
    /// </summary>
    private DateTime timeStamp = DateTime.Now;

    internal ExtendedState(ExtendedStateValues value)
    {
      this.value = value;
    }

    public virtual bool AbleToSetReady
    {
      get
      {
        return ableToSetReady;
      }
    }

    public virtual bool AbleToSetPause
    {
      get
      {
        return ableToPause;
      }
    }

    public virtual bool AbleToPickCall
    {
      get
      {
        return ableToPickCall;
      }
    }

    public virtual bool AbleToPickUms
    {
      get
      {
        return ableToPickUms;
      }
    }

    public virtual bool AbleToMakeOutboundCall
    {
      get
      {
        return ableToOutboundCall;
      }
    }

    public virtual bool AbleToTransfer
    {
      get
      {
        return ableToTransfer;
      }
    }

    public virtual bool AbleToTransferBlind
    {
      get
      {
        return ableToBlindTransfer;
      }
    }

    public virtual bool AbleToAnswerCall
    {
      get
      {
        return ableToAnswerCall;
      }
    }

    public virtual bool AbleToMakeInquiryCall
    {
      get
      {
        return ableToInquiryCall;
      }
    }

    public virtual bool AbleToConsult
    {
      get
      {
        return ableToConsult;
      }
    }

    public virtual bool AbleToPutOnHold
    {
      get
      {
        return ableToHoldCall;
      }
    }

    public virtual bool AbleToCreateConference
    {
      get
      {
        return ableToConferencing;
      }
    }

    public virtual bool AbleToBack
    {
      get
      {
        return ableToBack;
      }
    }

    public virtual bool AbleToSetMute
    {
      get
      {
        return ableToMute;
      }
    }

    public virtual bool AbleToHangUp
    {
      get
      {
        return ableToHangUp;
      }
    }

    public virtual bool AbleToRecording
    {
      get
      {
        return ableToRecording;
      }
    }

    public virtual bool AbleToMarkAsJunk
    {
      get
      {
        return ableToJunking;
      }
    }

    public virtual bool AbleToLogout
    {
      get
      {
        return ableToLogout;
      }
    }

    /// <summary>
    /// This property and the three below are not virtual, so a subclass can change them only by
    /// setting the field in its constructor.
    /// </summary>
    public bool AbleToAcdLogout
    {
      get
      {
        return ableToAcdLogout;
      }
    }

    public bool AbleToAcdLogin
    {
      get
      {
        return ableToAcdLogin;
      }
    }

    public bool AbleToStopRecordingEvaluation
    {
      get
      {
        return ableToStopRecordingEvaluation;
      }
    }

    public bool AbleToStartMeetMe
    {
        get
        {
            return ableToStartMeetMe;
        }
    }

    public ExtendedStateValues Value
    {
      get
      {
        return value;
      }
    }

    public abstract StrongSimplifiedState StrongSimplifiedState { get; }

    public DateTime TimeStamp { get { return timeStamp; } }

    /// <summary>
    /// Internal, so only code in this assembly can move the timestamp.
    /// </summary>
    internal void ChangeTimeStamp(DateTime value)
    {
        timeStamp = value;
    }

    public override string ToString()
    {
      // Format "d" prints the enum as its decimal number, so the output is the class name, the
      // numeric state value in brackets and the simplified state.
      return string.Format("{0} [{1}] (simplified={2})", GetType().Name, value.ToString("d"), StrongSimplifiedState);
    }

    /// <summary>
    /// Decides by the enum value rather than the class, so Reserved counts as connected even though
    /// its class derives from Free. Free, Pause, the idle, wrap-up and OutboundNoConnect values
    /// return false. The state must not be null, because its field is read directly.
    /// </summary>
    public static bool IsConnectedState(ExtendedState state)
    {
      switch (state.value)
      {
      case ExtendedStateValues.Reserved:
      case ExtendedStateValues.Calling:
      case ExtendedStateValues.Alerting:
      case ExtendedStateValues.Whispering:
      case ExtendedStateValues.Connected:
      case ExtendedStateValues.ExtendedHistEnterEnabled:
      case ExtendedStateValues.Mute:
      case ExtendedStateValues.OnHold:
      case ExtendedStateValues.AgentCall:
      case ExtendedStateValues.OutboundAgentAlerting:
      case ExtendedStateValues.OutboundAgentConnected:
      case ExtendedStateValues.OutboundConnected:
      case ExtendedStateValues.Conference:
        return true;
      }

      return false;
    }

    /// <summary>
    /// A null argument sorts below this state (result 1), and a non-ExtendedState argument throws
    /// ArgumentException. Order follows the numeric enum value, so two instances with the same
    /// value compare as equal.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (obj == null)
        return 1;

      ExtendedState extendedState = obj as ExtendedState;
      if (extendedState != null)
        return Value.CompareTo(extendedState.value);
      else
        throw new ArgumentException("Object is not a ExtendedState");
    }

    /// <summary>
    /// MemberwiseClone is shallow and copies every flag and the timestamp as they are; Pause
    /// overrides this.
    /// </summary>
    public virtual object Clone()
    {
      return MemberwiseClone();
    }
  }
}
