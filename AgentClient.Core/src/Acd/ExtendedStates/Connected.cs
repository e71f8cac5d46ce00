/*
 * Tied to Connected; it grants the widest call-control set of these state classes: inquiry,
 * consult, hold, hang up, blind transfer, recording, stopping recording evaluation, mute and junk
 * marking. It also keeps the ReadyLogoutPause rights and reports Call.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.Connected)]
  public class Connected : ReadyLogoutPause
  {
    public Connected(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToInquiryCall = true;
      ableToConsult = true;
      ableToHoldCall = true;
      ableToHangUp = true;
      ableToBlindTransfer = true;
      ableToRecording = true;
      ableToStopRecordingEvaluation = true;
      ableToMute = true;
      ableToJunking = true;
    }

    public override StrongSimplifiedState StrongSimplifiedState
    {
      get
      {
        return StrongSimplifiedState.Call;
      }
    }
  }
}
