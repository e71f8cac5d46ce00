/*
 * Tied to OutboundConnected; it grants inquiry, hold, hang up, blind transfer, recording, stopping
 * recording evaluation and mute on top of ReadyLogoutPause. That is Connected's set without
 * consult and junk marking. It reports Call.
 */
namespace AgentClient.Core.Acd.ExtendedStates
{
  using Core.Enums;
  using AgentClient.Core.Communication;

  [ExtendedState(ExtendedStateValue = ExtendedStateValues.OutboundConnected)]
  public class OutboundConnected : ReadyLogoutPause
  {
    public OutboundConnected(ExtendedStateValues extendedStateValue)
        : base(extendedStateValue)
    {
      ableToInquiryCall = true;
      ableToHoldCall = true;
      ableToHangUp = true;
      ableToBlindTransfer = true;
      ableToRecording = true;
      ableToStopRecordingEvaluation = true;
      ableToMute = true;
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
