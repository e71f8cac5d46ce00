/*
 * Ties a dialer new-call context to an ACD call, so the agent can keep working the record while
 * that call runs and after it ends. Setting RelatedAcdCall or AcdStateController swaps the event
 * subscriptions and recomputes the allowed actions through AssumeOptions. No action flag is set
 * until both the campaign config and the related call are present. URL calls run from
 * CheckUrlCallingDuty and go either to the client or to the state controller, and the outcome is
 * remembered per setting. When the ACD call terminates, premature handling is finished, and
 * Dispose detaches the state controller before the base cleanup.
 */
using System;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    using StateController = AgentClient.Core.Acd.StateController;

    /// <summary>
    /// NewCallContext that is linked to an ACD call. The call can be continued after call termination. 
    /// </summary>
    public sealed class NewCallContextAcd : NewCallContext
    {
        /// <summary>
        /// ACD call this context belongs to; its Terminated event is hooked while it is set.
        /// CheckUrlCallingDuty reads IsConnected on it without a null check for non-automatic
        /// settings, so it must be assigned before those checks run.
        /// </summary>
        private Call relatedAcdCall;
        private StateController acdStateController;
        /// <summary>
        /// Supplied by the creator and returned unchanged by RecordingController.
        /// </summary>
        private readonly VoiceRecordingController recordingController;

        public NewCallContextAcd(NewCall newCall, NewCallController newCallController, VoiceRecordingController recordingController)
            : base(newCall, newCallController, UsageTag.EditToGoAcd)
        {
            // Editable records open in edit mode, all others read-only.
            ContextState = newCall.Editable ? NewCallContextState.Edit :  NewCallContextState.Show;
            this.recordingController = recordingController;
        }

        #region Properties

        public StateController AcdStateController
        {
            get { return acdStateController;  }
            set
            {
                // The handler is removed from the previous controller first, so a replacement
                // never leaves a stale or doubled subscription.
                if(acdStateController != null) acdStateController.Changed -= HandleStateControllerChanged;

                acdStateController = value;

                if (acdStateController != null) acdStateController.Changed += HandleStateControllerChanged;

                // Hang-up and recording options read the controller's flags, so they are
                // recomputed on every assignment, including null.
                AssumeOptions();
            }
        }

        protected override void CheckUrlCallingDuty()
        {
            // Passes the current controller, which may be null; in that case server-side and
            // hidden URL calls are not made.
            CheckUrlCallingDuty(AcdStateController);
        }

        private void CheckUrlCallingDuty(StateController acdStateController)
        {
            try
            {
                // url calling                    
                foreach (UrlCallMethodSetting urlCallMethodSetting in UrlCallMethodSettings)
                {
                    bool invoke = false;

                    // An automatic setting fires until one call succeeds: if no entry exists or
                    // the stored entry is false (CallUrl returned false), it is tried again on the
                    // next check.
                    if (urlCallMethodSetting.UrlMode == UrlCallMode.Automatic &&
                        (!UrlAutomaticInvoked.ContainsKey(urlCallMethodSetting) || !UrlAutomaticInvoked[urlCallMethodSetting]))
                    {   // automatic calling, never called before or not successfully invoked yet
                        invoke = true;                         
                    }
                    else
                    {
                        // Every other case, including automatic settings that already succeeded,
                        // fires only in OnConnect mode while the ACD call is connected, so an
                        // OnConnect URL is called again on each check made while connected.
                        invoke = relatedAcdCall.IsConnected &&
                                 (urlCallMethodSetting.UrlMode == UrlCallMode.OnConnect);
                    }

                    // The CallUrl result is stored for every setting that was invoked, although
                    // only the automatic branch reads it back.
                    if(invoke)
                        UrlAutomaticInvoked[urlCallMethodSetting] = CallUrl(urlCallMethodSetting, acdStateController);                         
                         
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining settings for this check and is only logged.
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Returns true when a route handled the URL. Client is always handled locally, while
        /// Server and ClientHidden need a state controller; any other invoker, or a missing
        /// controller, gives false.
        /// </summary>
        private bool CallUrl(UrlCallMethodSetting urlCallMethodSetting, StateController stateController)
        {
            Logger.Trace("NewCallContext.CallUrl ({0}) {1}", urlCallMethodSetting.UrlInvoker, UrlToInvoke(urlCallMethodSetting));

            if (urlCallMethodSetting.UrlInvoker == UrlInvoker.Client)
            {
                CallUrlLocal(UrlToInvoke(urlCallMethodSetting));
                return true;
            }
               
            if (stateController != null && urlCallMethodSetting.UrlInvoker == UrlInvoker.Server)
            {
                stateController.CallUrlCentral(UrlToInvoke(urlCallMethodSetting));
                return true;
            }

            if (stateController != null && urlCallMethodSetting.UrlInvoker == UrlInvoker.ClientHidden)
            {
                stateController.InvokeCallUrlHidden(UrlToInvoke(urlCallMethodSetting));
                return true;
            }

            return false;               
        }

        public Call RelatedAcdCall
        {
            get { return relatedAcdCall; }
            set
            {
                // Same unsubscribe-then-subscribe order as for the state controller, so only the
                // current call's termination reaches this context.
                if(relatedAcdCall != null) relatedAcdCall.Terminated -= HandleAcdCallTerminated;

                relatedAcdCall = value;

                if (relatedAcdCall != null) relatedAcdCall.Terminated += HandleAcdCallTerminated;


                // The options depend on the related call being present, so they are recomputed
                // here too.
                AssumeOptions();
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The end of the related call finishes the context's premature handling; any exception is
        /// logged so it does not propagate back into the call's Terminated event.
        /// </summary>
        private void HandleAcdCallTerminated(object sender, EventArgs args)
        {
            try
            {
                Logger.Debug("NewCallContextAcd.HandleAcdCallTerminated --> InvokePrematureHandlingFinished");
                InvokePrematureHandlingFinished();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }            
        }

        #endregion

        #region Overrides

        protected override void AssumeOptions()
        {
            // Flags stay as they are until both the config and the related call are known; both
            // property setters call back here.
            if (CampaignConfig == null || relatedAcdCall == null)
                return;

            // Editing actions follow Editable, appointments also need NewCall.IsFollowUpPossible,
            // and hang-up and recording follow the ACD state controller, staying off without one.
            AbleToAbort = true;
            AbleToChangePhoneNumberData = Editable;
            AbleToWrapUp = Editable;
            AbleToSetAppointment = Editable && NewCall.IsFollowUpPossible;
            AbleToHangUp = (acdStateController != null) && acdStateController.AbleToHangUp;
            AbleToStartStopRecording = acdStateController != null && acdStateController.AbleToStartRecording;     
            AbleToUseMultiRecording = acdStateController != null && acdStateController.AbleToUseMultiRecording;            
        }

        public override void HangUp()
        {
            // Ends the ACD call through the state controller; with no controller assigned this
            // throws a NullReferenceException.
            acdStateController.HangUp(true);
        }

        public override bool RedirectionFeatured
        {
            get { return false; }
        }      

        /// <summary>
        /// RedirectionFeatured is false for ACD-linked contexts, so both redirecting hang-ups
        /// throw.
        /// </summary>
        public override void HangUpPersonalQcheck(RedirectionTarget redirectionTarget)
        {
            throw new NotSupportedException();
        }

        public override void HangUp(RedirectionTarget redirectionTarget)
        {
            throw new NotSupportedException();
        }

        public override VoiceRecordingController RecordingController
        {
            get { return recordingController; }
        }

        public override StatusCallTimes CreateStatusCallTimes()
        {
            // Without a related call every time is 0; otherwise the times are measured from the
            // call's timestamps up to now.
            return relatedAcdCall != null
                ? new AcdCallbackStatusCallTimes(relatedAcdCall, DateTime.Now)
                : new StatusCallTimes(0, 0, 0, 0, 0, false);
        }

        /// <summary>
        /// ACD-linked contexts raise no call duration warning.
        /// </summary>
        public override decimal DurationCallWarning
        {
            get { return 0; }
        }

        public override bool DurationCallWarningActive
        {
            get { return false; }
        }

        #endregion

        public override void Dispose()
        {
            // Going through the property setter unsubscribes from the controller's Changed event
            // before the base cleanup.
            AcdStateController = null;
            base.Dispose();
        }
    }
}
