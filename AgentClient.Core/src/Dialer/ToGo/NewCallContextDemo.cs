/*
 * Drives the new-call screen in demo mode, where no real call exists: hang-up and redirection
 * throw, call times are all 0 and no duration warning is raised. Once a campaign config is
 * present, the allowed actions come from Editable and from the campaign's voice recording
 * settings.
 */
using AgentClient.Core.Enums;
using AgentClient.Core.VoiceRecording;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Demo new call context (no call handling). 
    /// </summary>
    public class NewCallContextDemo : NewCallContext
    {
        private VoiceRecordingController recordingController;   

        public NewCallContextDemo(NewCall newCall, NewCallController newCallController)
            : base(newCall, newCallController, UsageTag.Demo)
        {
            ContextState = newCall.Editable ? NewCallContextState.Edit :  NewCallContextState.Show;
            // This second assignment overrides the first, so the context always ends up in Show
            // mode, whatever Editable says.
            ContextState = NewCallContextState.Show;
        }

        protected override void AssumeOptions()
        {
            if (CampaignConfig == null)
                return;

            AbleToAbort = true;
            AbleToChangePhoneNumberData = true;
            AbleToWrapUp = Editable;
            AbleToSetAppointment = Editable;
            AbleToHangUp = false;
            // Recording is offered only when the campaign features it; multi-recording also needs
            // the MultiRecording setting.
            AbleToStartStopRecording = CampaignConfig.VoiceRecordingFeatured;
            AbleToUseMultiRecording = CampaignConfig.VoiceRecordingFeatured && CampaignConfig.VoiceRecordingSetting.MultiRecording;
        }

        public override bool RedirectionFeatured
        {
            get { return false; }
        }

        public override VoiceRecordingController RecordingController
        {
            // Created lazily on first access from the campaign's recording setting and reused
            // afterwards; CampaignConfig must be set by then.
            get { return recordingController ?? (recordingController = new VoiceRecordingController(CampaignConfig.VoiceRecordingSetting)); }
        }

        public override void HangUp()
        {
            throw new System.NotSupportedException();
        }

        public override void HangUpPersonalQcheck(RedirectionTarget redirectionTarget)
        {
            throw new System.NotSupportedException();
        }

        public override void HangUp(RedirectionTarget redirectionTarget)
        {
            throw new System.NotSupportedException();
        }

        public override StatusCallTimes CreateStatusCallTimes()
        {
            return new StatusCallTimes(0, 0, 0, 0, 0, false);
        }

        public override decimal DurationCallWarning
        {
            get { return 0; }
        }

        public override bool DurationCallWarningActive
        {
            get { return false; }
        }
    }
}
