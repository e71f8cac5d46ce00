using System;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Core.Softphone
{
  /// <summary>
  /// Registers or unregisters the SIP softphone as the agent goes on or offline, and auto-answers
  /// or clears calls according to ACD extended states.
  /// </summary>
  public class AcdSoftphoneController : SoftphoneController, IInboundCallObserver
  {
    private ExtendedState currentState;
    private int softphoneSecurtiySetting;

    internal AcdSoftphoneController(IAgentInfo agentInfo, string sipPassword, ExtendedState extendedState, int softphoneSecurtiySetting, LicenseType licenseType)
      : base(agentInfo, sipPassword, licenseType)
    {
      // This controller never attaches to the dialer.
      AbleToConnectDialer = false;
      currentState = extendedState;
      this.softphoneSecurtiySetting = softphoneSecurtiySetting;

      // When the softphone instance is replaced, the current state is compared against Offline, so
      // a signed-in agent re-registers on the new phone.
      SoftphoneChanged += (sender, args) =>
        HandleStrongSimplifiedState(currentState.StrongSimplifiedState, StrongSimplifiedState.Offline);
    }

    internal void HandleExtendedState(object sender, StateChangeEventArgs<ExtendedState> args)
    {
      Logger.Debug("AcdSoftphoneController.HandleExtendedState {0}", args.NewState);
      // The previous state must be compared before currentState is overwritten. Otherwise the
      // online/offline transition can never be seen.
      HandleStrongSimplifiedState(args.NewState.StrongSimplifiedState, currentState.StrongSimplifiedState);
      currentState = args.NewState;
      CheckAutoAnswer(args.NewState);
      CheckAutoClearCall(args.NewState, args.LastState);
    }

    /// <summary>
    /// The parameter currentState shadows the field, so this method works only with the states it
    /// is passed.
    /// </summary>
    private void HandleStrongSimplifiedState(StrongSimplifiedState newState, StrongSimplifiedState currentState)
    {
      if (newState == currentState)
        return;

      if (Softphone == null)
        return;

      //signin changed
      if ((currentState == StrongSimplifiedState.Offline && newState != StrongSimplifiedState.Offline) || (!IsRegistered && newState != StrongSimplifiedState.Offline))
      {
        if (AgentInfo.CurrentAgentNumber.NumberIsSipAddress)
        {
          Logger.Trace("AcdSoftphoneController.HandleStrongSimplifiedState {0} --> register SIP", newState);
              // The agent number is split into user and host for the SIP account. Numbers that are
              // not SIP addresses are only warned about and never registered.
              var sipUriParser = new SipUriParser(AgentInfo.CurrentAgentNumber.CompleteNumber);
              Softphone.RegisterUser(new SoftphoneUserData(sipUriParser.User, SipPassword, sipUriParser.Host, true, softphoneSecurtiySetting));
        }
        else
        {
          Logger.Warn("AcdSoftphoneController.HandleStrongSimplifiedState current number isn't SIP address!");
        }
      }
      else if (IsRegistered && newState == StrongSimplifiedState.Offline)
      {
        Logger.Trace("AcdSoftphoneController.HandleStrongSimplifiedState {0} --> unregister SIP", newState);
        Softphone.UnregisterUser();
      }
    }

    private void CheckAutoAnswer(ExtendedState extendedState)
    {
      try
      {
        if(Paused || Softphone == null)
          return;

        // Both conditions must hold: the softphone can answer, and the state and AutoAnswer
        // setting call for it.
        if (!AbleToAnswerCall || !AutoAnswerRequired(extendedState))
          return;

        Logger.Trace("AcdSoftphoneController.CheckAutoAnswer automatically call answering matched (LINEDISCONNECTMODE={0})", 
          AutoAnswer);

        Softphone.AnswerCall();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void CheckAutoClearCall(ExtendedState newState, ExtendedState lastState)
    {
      try
      {
        if(Paused || Softphone == null)
          return;

        StrongSimplifiedState state = newState.StrongSimplifiedState;
        StrongSimplifiedState lastStrongState = lastState.StrongSimplifiedState;
        // Calls are cleared only when leaving Call or PreparingCall for a state outside both. A
        // move between Call and PreparingCall keeps the call.
        bool isInCall = state == StrongSimplifiedState.Call || state == StrongSimplifiedState.PreparingCall;
        if ((lastStrongState == StrongSimplifiedState.Call || lastStrongState == StrongSimplifiedState.PreparingCall) && !isInCall &&
            Softphone.ClearCall())
        {
          Logger.TraceM($"Call cleared after receiving extended state '{newState}'. Last state was '{lastState}'.");
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    protected override void HandleSoftphoneAbleAnswerCallChanged(object sender, EventArgs args)
    {
      try
      {
        // This covers the ordering where the alerting state arrives before the softphone can
        // answer. Here the stored currentState is used.
        if (!Paused && AbleToAnswerCall && AutoAnswerRequired(currentState))
        {
          Logger.Trace("AcdSoftphoneController.OnSoftphoneAbleAnswerCallChanged automatically call answering matched (LINEDISCONNECTMODE={0})", AutoAnswer);
          Softphone.AnswerCall();
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
      // The base handler runs even if auto-answer threw.
      base.HandleSoftphoneAbleAnswerCallChanged(sender, args);
    }

    private bool AutoAnswerRequired(ExtendedState state)
    {
      if (state == null)
        return false;
      // Outbound alerting answers under AllCalls or Outbound, inbound Alerting under AllCalls or
      // Inbound. Any other state, or null, never auto-answers.
      return (state is OutboundAgentAlerting && (AutoAnswer == AutomaticCallAnswering.AllCalls || AutoAnswer == AutomaticCallAnswering.Outbound)) || (state is Alerting && (AutoAnswer == AutomaticCallAnswering.AllCalls || AutoAnswer == AutomaticCallAnswering.Inbound));
    }

    public override string ToString()
    {
      return "AcdSoftphoneController";
    }
  }
}
