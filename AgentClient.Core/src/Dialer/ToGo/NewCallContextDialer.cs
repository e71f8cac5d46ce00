/*
 * Provides the call context for calls that come from the dialer. The constructor chooses the
 * starting context state from the usage tag. AssumeOptions recomputes the Able* permission flags
 * from the campaign configuration, the agent's current state and the call controller. Hang-up and
 * transfer requests go to StateController and do nothing when it is null. The recording and
 * wrap-up controllers are created on first access, and the recording controller is disposed along
 * with the context.
 */
using System;
using System.Linq;
using System.Text;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.VoiceRecording;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Контекст обратного звонка для диалера.
    /// </summary>
    public sealed class NewCallContextDialer : NewCallContext
    {
        /// <summary>
        /// Минимальная разрешённая длина номера телефона.
        /// </summary>
        private const int PhoneNumberMinLength = 6;

        /// <summary>
        /// Контроллер записи разговора.
        /// </summary>
        private VoiceRecordingController recordingController;

        /// <summary>
        /// Таймер слежения за временем обработки вызова для диалогового режима.
        /// </summary>
        private DialerWrapUpTimeController wrapUpTimeController;

        /// <summary>
        /// Rejects the EditToGoAcd tag, so this context serves only the dialer and dialer edit
        /// usages.
        /// </summary>
        public NewCallContextDialer(NewCall newCall, NewCallController newCallController, UsageTag usageTag)
            : base(newCall, newCallController, usageTag)
        {
            if (usageTag == UsageTag.EditToGoAcd)
                throw new ArgumentOutOfRangeException("usageTag");

            // For example, UsageTag.Dialer starts in Preparation, while any other allowed tag
            // starts in Edit if the call is editable and in Show otherwise.
            ContextState = usageTag == UsageTag.Dialer
                               ? NewCallContextState.Preparation
                               : newCall.Editable
                                     ? NewCallContextState.Edit
                                     : NewCallContextState.Show;
        }

        /// <summary>
        /// Leaves every flag untouched when CampaignConfig is null. It fills flags only for a
        /// Dialer usage with a StateController, or for EditToGoDialer. Any other combination, such
        /// as Dialer without a StateController, changes nothing.
        /// </summary>
        protected override void AssumeOptions()
        {
            if (CampaignConfig == null)
                return;

            if (StateController != null
                && UsageTag == UsageTag.Dialer)
            {
                var currentState = StateController.CurrentStateValue;
                // Skipping is offered only before the call is connected (Preparation, Reserved or
                // Ringing) and only when the campaign enables it.
                AbleToAbort = CampaignConfig.SkipCallFeatured
                              && (currentState == AgentStateValue.Preparation
                                  || currentState == AgentStateValue.Reserved
                                  || currentState == AgentStateValue.Ringing);
                // Hanging up is possible only in the Connected agent state.
                AbleToHangUp = (currentState == AgentStateValue.Connected);
                
                // This value feeds only AbleToDialNowChangedPhoneNumber. AbleToDialNow uses its
                // own, stricter Preparation-only test below.
                var dialNowPossible = (currentState == AgentStateValue.Preparation
                                       || ((currentState == AgentStateValue.Rework) && AbleDialNowAgainWhileRwork))
                                      && ConfigController.CurrentService == Service.OM;

                // With the minimum of 6, a number such as "12345" (5 characters) disables dialing,
                // while "123456" passes. CurrentSelectedPhoneNumber must be non-null here because
                // its Length is read.
                AbleToDialNow = currentState == AgentStateValue.Preparation
                                && (CurrentSelectedPhoneNumber.Length >= PhoneNumberMinLength)
                                && (!CampaignConfig.AllowUserBlockPhoneNumber || NewCall.CheckFreeNumbers() != 0);

                // The number may always be edited while Connected or in Rework. In Preparation it
                // may be edited only when the campaign allows changing it before dialing.
                AbleToChangePhoneNumberData = (((currentState == AgentStateValue.Preparation) && CampaignConfig.AllowToChangeNumberBeforeDial)
                                               || (currentState == AgentStateValue.Connected)
                                               || (currentState == AgentStateValue.Rework));

                AbleToDialNowChangedPhoneNumber = dialNowPossible && CampaignConfig.AllowToChangeNumberBeforeDial;
                
                AbleToWrapUp = Editable && StateController.AbleToWrapUp;
                // When the user may block numbers, an appointment also needs at least one free
                // number, the same condition used for dialing.
                AbleToSetAppointment = Editable && NewCall.IsFollowUpPossible
                                     && StateController.AbleToSetAppointment
                                     && (!CampaignConfig.AllowUserBlockPhoneNumber || NewCall.CheckFreeNumbers() != 0);

                // Set negative call states only when no other one is selected, because they are mutually exclusive.
                AbleToHangUpWrongNumber = StateController.AbleToSetCallStateWrongNumber
                                          && Connected
                                          && (ResultCode == null || string.IsNullOrEmpty(ResultCode.Code));
                AbleToHangUpFax = StateController.AbleToSetCallStateFax
                                  && Connected
                                  && (ResultCode == null || string.IsNullOrEmpty(ResultCode.Code));
                AbleToHangUpVoiceBox = StateController.AbleToSetCallStateVoiceBox
                                       && Connected
                                       && (ResultCode == null || string.IsNullOrEmpty(ResultCode.Code));
                // Uses a non-short-circuit '&', so HasRung is read in every case. The flag is true
                // either when the state controller allows it and the call has not rung, or when a
                // TAPI/Snom agent is in Reserved or Ringing.
                AbleToHangUpNetAnnouncement = (StateController.AbleToHangUpNetAnnouncement & !HasRung)
                                           || (StateController.IsTapiOrSnomAgent
                                              && ((currentState == AgentStateValue.Reserved)
                                                  || (currentState == AgentStateValue.Ringing)));
                // Busy hang-up is offered only to TAPI/Snom agents before the call connects.
                AbleToHangUpBusy = ((currentState == AgentStateValue.Reserved)
                                    || (currentState == AgentStateValue.Ringing))
                                   && StateController.IsTapiOrSnomAgent;

                AbleToStartStopRecording = StateController.AbleToRecording && CampaignConfig.VoiceRecordingFeatured && Connected;
                // VoiceRecordingSetting is dereferenced only after the first two checks pass, so
                // it must be non-null whenever recording is allowed and featured.
                AbleToUseMultiRecording = StateController.AbleToRecording && CampaignConfig.VoiceRecordingFeatured && CampaignConfig.VoiceRecordingSetting.MultiRecording && Connected;

                // Inquiry needs at least one quick dial in the campaign and is never offered to
                // TAPI/Snom agents.
                AbleToInquiry = currentState == AgentStateValue.Connected
                                && CampaignConfig.QuickDials.Count > 0
                                && !StateController.IsTapiOrSnomAgent
                                && Connected;

                AbleToPause = StateController.AbleToStartPause;
            }
            else
                if (UsageTag == UsageTag.EditToGoDialer)
                {
                    AbleToChangePhoneNumberData = Editable;
                    
                    // Both dial flags receive the same value in edit mode. Dialing here also
                    // requires manual call permission and the current service to be OM.
                    AbleToDialNow = AbleToDialNowChangedPhoneNumber = Editable && CampaignConfig.ManualCallPersmission
                                                && NewCallController.AbleToDialNowEditToGo
                                                && (!CampaignConfig.AllowUserBlockPhoneNumber || NewCall.CheckFreeNumbers() != 0)
                                                && ConfigController.CurrentService == Service.OM;

                    AbleToSetAppointment = Editable
                                           && NewCall.IsFollowUpPossible
                                           && (!CampaignConfig.AllowUserBlockPhoneNumber || NewCall.CheckFreeNumbers() != 0);
                    
                    // In edit mode, aborting is always allowed, whatever the state.
                    AbleToAbort = true;

                    AbleToUsingMessengerManually = NewCallController.AllowToUsingMessengerManually;

                    AbleToWrapUp = Editable;

                    // Unlike the Dialer branch, this branch can run without a StateController, so
                    // it checks for null here.
                    AbleToPause = StateController != null && StateController.AbleToStartPause;
                }
        }

        /// <summary>
        /// Установлено ли разрешение у пользователя звонить в случае, когда пользователь на очистке (Rework).
        /// </summary>
        public bool AbleDialNowAgainWhileRwork
        {
            // Both the campaign permission and the controller's setting must be true.
            get { return CampaignConfig.MakeCallWhileReworkPermission && NewCallController.AbleDialNowAgainWhileRwork; }
        }

        public override void HangUp()
        {
            if (StateController == null)
                return;

            // Passes this context and true to the state controller.
            StateController.HangUp(this, true);
        }

        public override bool RedirectionFeatured
        {
            // With no StateController, redirection depends only on the campaign setting.
            get { return CampaignConfig.RedirectionFeatured && (StateController == null || !StateController.IsTapiOrSnomAgent); }
        }

        public override void HangUpPersonalQcheck(RedirectionTarget redirectionTarget)
        {
            if (StateController == null)
                return;

            // Transfers straight to the target number, without the q-check data that
            // HangUp(RedirectionTarget) builds.
            StateController.TransferCall(ToGoId, redirectionTarget.PhoneNumber);
        }

        public override void HangUp(RedirectionTarget redirectionTarget)
        {
            if (StateController == null)
                return;

            // For example, Service "S", PhoneNumber "100" and DialedPhoneNumber "555" produce
            // "S@100:555". A Kundennummer of " 42 " then makes this "S@100:555.42".
            var qCheckString = new StringBuilder(string.Format("{0}@{1}:{2}", redirectionTarget.Service, redirectionTarget.PhoneNumber, NewCall.DialedPhoneNumber));

            // обработка тэга Kundennummer, чтобы не нарушать совместимость полученного по OM пакета с ACD
            string kundennummer = GetValue(FixFieldDataBaseId.Kundennummer);
            if (kundennummer.Length > 0)
                qCheckString.Append("." + kundennummer.Trim());

            // The '|' separates the header from the tuple section.
            qCheckString.Append("|");

            // Each tuple is wrapped in its Flag on both sides. For example, Flag "#", TypeValue
            // "T" and value "v" append "#T v#", and tuples follow one another with no separator.
            foreach (var qCheckTuple in redirectionTarget.QCheckTuples)
            {
                qCheckString.Append(qCheckTuple.Flag);
                qCheckString.Append(qCheckTuple.TypeValue + " ");
                qCheckString.Append(GetOptionalValue(qCheckTuple.PositionOrId, false));
                qCheckString.Append(qCheckTuple.Flag);
            }

            StateController.TransferCall(ToGoId, qCheckString.ToString());
        }

        public override VoiceRecordingController RecordingController
        {
            get
            {
                // Once created, the same controller is returned on every later access.
                if (recordingController != null)
                    return recordingController;

                // For TAPI/Snom agents, or with no StateController, this stays null and creation
                // is tried again on the next access.
                if ((StateController != null) && (!StateController.IsTapiOrSnomAgent))
                    recordingController = NewCallController.CreateVoiceRecordingController(CampaignConfig.VoiceRecordingSetting);

                return recordingController;
            }
        }

        public override DialerWrapUpTimeController WrapUpTimeController
        {
            // Created once from the campaign's wrap-up configuration and reused after that.
            get { return wrapUpTimeController ?? (wrapUpTimeController = new DialerWrapUpTimeController(CampaignConfig.WrapUpTimeConfig)); }
        }

        public override StatusCallTimes CreateStatusCallTimes()
        {
            // Stamps the snapshot with the local current time.
            return new RegularStatusCallTimes(LastCallStates, DateTime.Now);
        }

        public override decimal DurationCallWarning
        {
            get
            {
                return (decimal)CampaignConfig.DurationCallWarning;
            }
        }

        public override bool DurationCallWarningActive
        {
            get
            {
                return CampaignConfig.DurationCallWarningActive;
            }
        }

        public override void Dispose()
        {
            // The recording controller is disposed only if it was ever created, and the base class
            // is disposed afterwards.
            if (recordingController != null)
                recordingController.Dispose();
            base.Dispose();
        }
    }
}
