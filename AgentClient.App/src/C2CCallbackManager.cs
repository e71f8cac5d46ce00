/*
 * Coordinates a click-to-callback exchange between two agents over C2C messages on the ACD
 * session. On the requesting side, a click sends a user-state query to the target agent. A
 * positive reply opens a request dialog, and confirming it sends the callback request. On the
 * receiving side, the manager answers state queries from blending and dialer state, shows incoming
 * requests in a modal dialog, and replies with accept, decline or timeout states. System.Timers
 * timers kept in RunningTimers bound each wait, and the shared flags NoTimeout,
 * NoCallbackResponseTimeout, ReactionTimeReached and OtherUserTimedOut decide whether a late timer
 * or reply still shows a message.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Blending;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums.XSD;
using DevExpress.XtraEditors;
using Timer = System.Timers.Timer;

namespace AgentClient.App
{
    public class C2CCallbackManager
    {
        #region Файлы и определения

        #region Константы и определения

        /// <summary>
        /// Время ожидания для C2C-ответов
        /// </summary>
        private const int C2CTimeout = 5000;

        /// <summary>
        /// Fixed RunningTimers key for the outgoing user-state query timer, so a new query can find
        /// and replace the previous one.
        /// </summary>
        private const int UserStatusTimerId = 45054;

        /// <summary>
        /// Сессия
        /// </summary>
        private readonly AcdSession acdSession;

        private readonly BlendingController blendingController;

        /// <summary>
        /// The parent form.
        /// </summary>
        private readonly Form parentForm;

        /// <summary>
        /// Set when the state-query timeout fires on the Invoke path; HandleUserStateReceived then
        /// shows the error instead of the request dialog.
        /// </summary>
        private bool CallbackRequestAborted = false;

        private GroupConfig groupConfig;

        /// <summary>
        /// Target agent of the outgoing request, stored when a positive state reply arrives and
        /// used as the header destination in HandleRequestDialogClosed.
        /// </summary>
        private int DestinationUserId;

        /// <summary>
        /// Keys are either UserStatusTimerId or a timer's own GetHashCode value, which also serves
        /// as the request Id sent to or received from the other agent.
        /// </summary>
        private Dictionary<int, Timer> RunningTimers = new Dictionary<int, Timer>();

        /// <summary>
        /// Cleared when a wait starts and set once the awaited reply or dialog result is handled,
        /// so a timer that fires afterwards shows nothing.
        /// </summary>
        private bool NoTimeout;

        private bool NoCallbackResponseTimeout;

        /// <summary>
        /// Maps the hash code of an incoming request's display timer to the RequestId received with
        /// it, so the reply carries the sender's Id.
        /// </summary>
        private Dictionary<int, int> Requests = new Dictionary<int, int>();

        private bool ReactionTimeReached;

        bool OtherUserTimedOut;

        /// <summary>
        /// Sender of the last incoming callback request; every SendCallbackResponseMessage call
        /// addresses its reply to this user.
        /// </summary>
        private int originUser;

        /// <summary>
        /// Request Id saved when the agent accepts; HandleWrapUpResponse reports the outcome under
        /// it once the wrap-up result arrives.
        /// </summary>
        private int acceptedRequestId = 0;

        #endregion

        #endregion

        #region Конструкторы

        public C2CCallbackManager(AcdSession acdSession, BlendingController blendingController, Form parentForm)
        {
            this.acdSession = acdSession;
            this.blendingController = blendingController;
            this.parentForm = parentForm;
            // Handlers are attached here, so incoming C2C messages are handled from construction
            // on.
            RegisterEventHandler();
        }

        #endregion

        #region Методы

        #region public

        public void HandleCallbackRequestClicked(object sender, IntegerEventArgs args)
        {
            // The integer argument is the user id of the agent to be asked.
            int destinationUserId = args.IntegerValue;

            var messageHeader = new C2CMessageHeader(C2CMessageHeaderMessageId.QueryUserStateRequest, destinationUserId, "",
                C2CMessageHeaderSessionType.SingleSession);

            // get CampaignID from group configuration
            var campaignId = acdSession.ConfigController.GetCurrentGroupConfig().CampaignId;

            // The payload is a Payload root holding a StatusQuery element with the current group's
            // CampaignId.
            dynamic payload = new DynamicXml("Payload");
            payload.StatusQuery();
            payload.StatusQuery.CampaignId = campaignId.ToString();
            var message = new C2CMessageSend(messageHeader, payload.ToXML());

            acdSession.StateController.SendC2C(message);
            NoTimeout = false;
            CallbackRequestAborted = false;

            // Dictionary.Add throws on a duplicate key, so any earlier query timer under the same
            // fixed key must be stopped and removed before adding the new one.
            RemoveTimer(UserStatusTimerId);
            var timer = new Timer(C2CTimeout);
            timer.Elapsed += HandleTimeoutOccured;
            // With no synchronizing object, Elapsed runs on a thread-pool thread, which is why the
            // timeout handler marshals to parentForm.
            timer.SynchronizingObject = null;
            timer.Start();
            RunningTimers.Add(UserStatusTimerId, timer);
        }

        #endregion

        #region HandleTimeoutOccured

        /// <summary>
        /// Handles the timeout occured.
        /// </summary>
        /// <param name="sender">Die Ereignisquelle</param>
        /// <param name="elapsedEventArgs">Die Argumente</param>
        private void HandleTimeoutOccured(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            var timer = sender as Timer;

            if (timer != null)
            {
                // The timer is stopped and disposed first, so each query timer reports at most
                // once.
                RemoveTimer(timer);
                if (NoTimeout == false)
                {
                    if (parentForm.InvokeRequired)
                    {
                        CallbackRequestAborted = true;
                        // Error boxes must run on the UI thread, so the call is marshalled to
                        // parentForm when Elapsed fires on another thread.
                        parentForm.Invoke(new Action(DisplayError));
                    }
                    else
                    {
                        DisplayError();
                    }
                }
            }
        }

        #endregion

        #region RegisterEventHandler

        private void RegisterEventHandler()
        {
            // Detaching first keeps a second call from subscribing each handler twice.
            DeregisterEventHandler();

            if (acdSession != null)
            {
                acdSession.C2CUserStateRequestReceived += HandleUserStateRequest;
                acdSession.C2CUserStateReceived += HandleUserStateReceived;
                acdSession.C2CCallbackRequestReceived += HandleC2CCallbackRequestReceived;
                acdSession.C2CCallbackResponseReceived += HandleC2CCallbackResponseReceived;
            }
        }

        #endregion

        #region DeregisterEventHandler

        private void DeregisterEventHandler()
        {
            if (acdSession != null)
            {
                acdSession.C2CUserStateRequestReceived -= HandleUserStateRequest;
                acdSession.C2CUserStateReceived -= HandleUserStateReceived;
                acdSession.C2CCallbackRequestReceived -= HandleC2CCallbackRequestReceived;
                acdSession.C2CCallbackResponseReceived -= HandleC2CCallbackResponseReceived;
            }
        }

        #endregion

        #region HandleUserStateRequest

        private void HandleUserStateRequest(object sender, C2CUserStateRequestEventArgs args)
        {
            int campaignId = args.CampaignId;
            int userId = args.UserId;
            bool isCallbackPossible = false;
            if (blendingController != null && blendingController.DialerSession != null)
            {
                // A callback is possible only if blending is active, the queried campaign id is
                // nonzero and the agent is currently in an outbound call. For example, campaign 0
                // yields false even while active in an outbound call.
                isCallbackPossible = blendingController.Active;
                isCallbackPossible &= campaignId != 0;
                isCallbackPossible &= (blendingController.DialerSession.AgentOnlineState ==
                                       AgentOnlineStates.InCallOutbound);

                // Only the reason is logged here; the answer stays false.
                if (!isCallbackPossible)
                {
                    Logger.InfoM(
                        "BlendingController active: {0}, CampaignId: {1}, AgentOnlineState: {2}",
                        blendingController.Active, campaignId,
                        blendingController.DialerSession.AgentOnlineState);
                }

                // Campaign selection is checked only for a warning; it does not change
                // isCallbackPossible.
                var isCampaignSelected = false;

                var selectedCampaignInformations =
                    blendingController.DialerSession.CampaignBlockingController.GetSelectedCampaignInformations();
                foreach (var selectedCampaignInfo in selectedCampaignInformations)
                {
                    isCampaignSelected |= selectedCampaignInfo.CampaignId == campaignId;
                }

                if (!isCampaignSelected)
                {
                    Logger.WarnM($"Kampagne {campaignId} ist nicht in den selektierten Kampagnen");
                }
            }

            // make answer to server

            dynamic payload = new DynamicXml("Payload");
            payload.Status();
            // With no blending controller or dialer session, the answer is sent with
            // CallbackPossible false.
            payload.Status.CallbackPossible = isCallbackPossible.ToString();

            // send response back to server
            var messageHeader = new C2CMessageHeader(C2CMessageHeaderMessageId.QueryUserStateResponse, userId, "",
                C2CMessageHeaderSessionType.SingleSession);
            var message = new C2CMessageSend(messageHeader, payload.ToXML());

            // The reply goes back to the querying user as a QueryUserStateResponse.
            acdSession.Agent.Send(message);
        }

        #endregion

        #region RemoveTimer

        private void RemoveTimer(int timerId)
        {
            Timer timer;
            // Both removals are needed: the Timer overload removes the entry keyed by the timer's
            // hash code, while this one removes the entry under the given id, such as
            // UserStatusTimerId.
            if (RunningTimers.TryGetValue(timerId, out timer))
            {
                RemoveTimer(timer);
                RunningTimers.Remove(timerId);
            }
        }

        private void RemoveTimer(Timer timer)
        {
            if (timer != null)
            {
                // Stops the timer, detaches every Elapsed handler this class may have attached,
                // disposes it and drops its hash-code entry, so any timer kind can be passed here.
                timer.Stop();
                timer.Elapsed -= HandleCallbackRequestTimerOut;
                timer.Elapsed -= HandleDisplayTimedOut;
                timer.Elapsed -= HandleTimeoutOccured;
                timer.Dispose();

                RunningTimers.Remove(timer.GetHashCode());
            }
        }

        #endregion

        #region HandleUserStateReceived

        private void HandleUserStateReceived(object sender, C2CUserStateRequestEventArgs args)
        {
            // Marks the query as answered before removing its timer, so a timeout that fires
            // concurrently skips the error box.
            NoTimeout = true;
            RemoveTimer(UserStatusTimerId);

            if (args.IsPossible && !this.CallbackRequestAborted)
            {
                // The dialog is pre-filled from the party of the current call, so a current call
                // is expected here.
                var form = new FormCallbackRequest
                {
                    CallerName = acdSession.CallController.CurrentCall.CallPartyInformation.LastName,
                    CallerNumber = acdSession.CallController.CurrentCall.CallPartyInformation.Phonenumber,
                };

                this.DestinationUserId = args.UserId;

                form.Show();
                // Centers the dialog over the parent after Show, when its size is known. For
                // example, parent X 100 and width 800 with a dialog width of 400 give X = 100 +
                // 400 - 200 = 300.
                form.Location = new System.Drawing.Point(parentForm.Location.X + parentForm.Width / 2 - form.Width / 2,
                    parentForm.Location.Y + parentForm.Height / 2 - form.Height / 2);
                form.Closed += HandleRequestDialogClosed;

                // If the call ends first, the Closed handler is detached before closing, so no
                // callback request is sent.
                acdSession.CallController.CallReleased += delegate (object o, CallHandlerEventArgs eventArgs)
                {
                    form.Closed -= HandleRequestDialogClosed;
                    form.Close();
                };
            }
            else
            {
                if (this.parentForm.InvokeRequired)
                {
                    this.parentForm.Invoke(new Action(DisplayError));
                }
                else
                {
                    DisplayError();
                }
            }
        }

        #endregion

        #region HandleC2CCallbackRequestReceived(Response)

        private void HandleC2CCallbackRequestReceived(object sender, C2CCallbackRequestEventArgs args)
        {
            originUser = args.UserId;
            // Caller info is built as name followed by the number in parentheses for the display
            // dialog.
            var callerInfo = args.CallerName + "( " + args.CallerNumber + ")";
            var form = new FormCallbackDisplay(callerInfo, args.Remark, args.SendingUserName)
            {
                TopMost = true
            };
            this.NoTimeout = false;

            // args.Timeout is in seconds; for example 30 gives a 30000 ms timer.
            var timer = new Timer(1000 * args.Timeout);
            timer.Elapsed += HandleDisplayTimedOut;
            // With the form as synchronizing object, Elapsed is marshalled onto the form's thread
            // through ISynchronizeInvoke.
            timer.SynchronizingObject = form; // <- important (Timers depend a lot on the application loop, using this call the elapsed functions, since forms are handled by invoking to the form instance thread instead of current app loop).
            timer.Start();

            // The timer's hash code keys both dictionaries, linking the timer to the sender's
            // request id.
            RunningTimers.Add(timer.GetHashCode(), timer);
            Requests.Add(timer.GetHashCode(), args.RequestId);

            form.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the dialog closes, so the code below runs only after the
            // agent answers or the dialog is closed.
            form.ShowDialog(parentForm);

            if (!NoTimeout)
            {
                NoTimeout = true;
                RemoveTimer(timer);

                // On Yes the OM entry is created and the acceptance result is reported later by
                // HandleWrapUpResponse; if creation fails, state 0 is sent at once.
                if (form.DialogResult == DialogResult.Yes)
                {
                    blendingController.WrapUpResult += HandleWrapUpResponse;
                    bool erstellt = blendingController.CreateOMEntry(args.CallerNumber, args.Remark, args.CallerName, args.CampaingId);

                    acceptedRequestId = Requests[timer.GetHashCode()];

                    if (!erstellt)
                    {
                        DisplayOmError();
                        SendCallbackResponseMessage(0, "", Requests[timer.GetHashCode()]);
                        Requests.Remove(timer.GetHashCode());
                    }
                }
                else
                {
                    // Any result other than Yes counts as a decline: state 0 with the dialog's
                    // decline reason.
                    SendCallbackResponseMessage(0, form.DeclineReason, Requests[timer.GetHashCode()]);
                    Requests.Remove(timer.GetHashCode());
                }
            }
        }

        private void HandleDisplayTimedOut(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            var timer = sender as Timer;

            FormCallbackDisplay form = null;
            var id = 0;
            // Stops and disposes the timer that fired and drops its RunningTimers entry; the entry
            // under key 0 is then removed from Requests.
            RemoveTimer(timer);
            if (form != null)
            {
                if (form.InvokeRequired)
                {
                    form.Invoke(new Action(form.Close));
                }
                form.Close();

                SendCallbackResponseMessage(2, "", Requests[id]);
            }

            Requests.Remove(id);
        }

        private void HandleC2CCallbackResponseReceived(object sender, C2CCallbackRequestEventArgs args)
        {
            var resultMessage = string.Empty;

            // Once the local wait has timed out or a timeout answer was received, later responses
            // are ignored.
            if (ReactionTimeReached)
                return;

            if (OtherUserTimedOut)
                return;

            NoCallbackResponseTimeout = true;
            // The response's RequestId is used as a RunningTimers key, the same value
            // HandleRequestDialogClosed sends as the request Id.
            RemoveTimer(args.RequestId);

            // State 1 means the callback is being carried out, 2 that the other agent did not
            // react, and any other value a decline with an optional remark.
            if (args.State == 1)
                resultMessage = Captions.Rückruf_wird_ausgeführt;
            else if (args.State == 2)
            {
                resultMessage = string.Format(Captions.Mitarbeiter_0_reagiert_nicht, "");
                // Set on state 2 so that any further responses are ignored.
                OtherUserTimedOut = true;
            }
            else
            {
                var remark = args.Remark;

                if (string.IsNullOrEmpty(remark))
                {
                    resultMessage = Captions.Rückruf_wurde_abgelehnt;
                }
                else
                {
                    resultMessage = string.Format(Captions.Rückruf_wurde_abgelehnt_weil_0_, remark,
                        Environment.NewLine);
                }
            }

            XtraMessageBox.Show(parentForm, resultMessage, Captions.Antwort, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        private void HandleWrapUpResponse(object sender, BoolEventArgs boolEventArgs)
        {
            // Detaching first means each subscription reports exactly one wrap-up result.
            blendingController.WrapUpResult -= HandleWrapUpResponse;
            // A successful wrap-up is reported as state 1 (accepted), a failed one as state 0.
            int state = boolEventArgs.BoolValue ? 1 : 0;
            SendCallbackResponseMessage(state, "", acceptedRequestId);
        }

        #endregion

        #region HandleRequestDialogClosed

        private void HandleRequestDialogClosed(object sender, EventArgs e)
        {
            var messageHeader = new C2CMessageHeader(C2CMessageHeaderMessageId.SendCallbackRequest, this.DestinationUserId,
                "", C2CMessageHeaderSessionType.SingleSession);
            var requestDialog = sender as FormCallbackRequest;

            if (requestDialog != null)
            {
                var dialogResult = requestDialog.DialogResult;

                // Only OK sends a request; any other result closes without a message.
                if (dialogResult == DialogResult.OK)
                {
                    groupConfig = acdSession.ConfigController.GetCurrentGroupConfig();

                    // The local wait is the group's callback timeout plus 10 seconds. For example,
                    // a timeout of 30 gives 40000 ms, leaving the receiver's own 30-second timeout
                    // time to report state 2 first.
                    var timer = new Timer(1000 * (groupConfig.CallbackRequestTimeout + 10));
                    dynamic payload = new DynamicXml("Payload");
                    payload.SendingUserName = acdSession.AgentInfo.Name;
                    payload.CallbackRequest();
                    // The timer's hash code is sent as the request Id and reused below as its
                    // RunningTimers key, so the response's RequestId finds this timer.
                    payload.CallbackRequest.Id = timer.GetHashCode().ToString();
                    payload.CallbackRequest.Config();
                    payload.CallbackRequest.Config.CampaignId();
                    payload.CallbackRequest.Config.CampaignId.Value = groupConfig.CampaignId;
                    payload.CallbackRequest.Config.Timeout();
                    payload.CallbackRequest.Config.Timeout.Value = groupConfig.CallbackRequestTimeout;
                    payload.CallbackRequest.Caller();
                    payload.CallbackRequest.Caller.Name();
                    payload.CallbackRequest.Caller.Name.Value = requestDialog.CallerName;
                    payload.CallbackRequest.Caller.Number();
                    payload.CallbackRequest.Caller.Number.Value = requestDialog.CallerNumber;
                    payload.CallbackRequest.Remark();
                    payload.CallbackRequest.Remark.Value = requestDialog.Remark;
                    string payloadMessage = payload.ToXML();

                    var message = new C2CMessageSend(messageHeader, payloadMessage);

                    acdSession.StateController.SendC2C(message);
                    // Clears the flags of any earlier request before the new wait starts.
                    OtherUserTimedOut = false;
                    ReactionTimeReached = false;
                    NoCallbackResponseTimeout = false;

                    timer.Elapsed += HandleCallbackRequestTimerOut;
                    timer.Start();
                    RunningTimers.Add(timer.GetHashCode(), timer);
                }
            }
            else
            {
                // This handler only serves FormCallbackRequest.Closed; any other sender throws.
                throw new ArgumentException("Es wird ein FormCallbackRequest-objekt erwartet!");
            }
        }

        private void HandleCallbackRequestTimerOut(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            var timer = sender as Timer;

            if (timer != null)
            {
                RemoveTimer(timer);

                // If a response already arrived, the timeout is silent; otherwise
                // ReactionTimeReached makes later responses be ignored.
                if (NoCallbackResponseTimeout == false)
                {
                    ReactionTimeReached = true;

                    if (this.parentForm.InvokeRequired)
                    {
                        this.parentForm.Invoke(new Action(DisplayTimeoutMessage));
                    }
                    else
                    {
                        DisplayTimeoutMessage();
                    }
                }
            }
        }

        /// <summary>
        /// The Payload holds a CallbackResponse element with the Id, AcceptState and a
        /// DeclineReason element; the defaults give Id 0 and an empty reason.
        /// </summary>
        private void SendCallbackResponseMessage(int state, string remark = "", int id = 0)
        {
            dynamic payload = new DynamicXml("Payload");
            payload.CallbackResponse();
            payload.CallbackResponse.Id = id.ToString();
            payload.CallbackResponse.AcceptState = state.ToString();
            payload.CallbackResponse.DeclineReason();
            payload.CallbackResponse.DeclineReason.Value = remark;

            SendCallbackResponseMessage(payload.ToXML());
        }

        private void SendCallbackResponseMessage(string payload)
        {
            // The reply is always addressed to originUser, the sender of the last incoming
            // request.
            var messageHeader = new C2CMessageHeader(C2CMessageHeaderMessageId.SendCallbackResponse, this.originUser, "",
                C2CMessageHeaderSessionType.SingleSession);
            var Response = new C2CMessageSend(messageHeader, payload);
            this.acdSession.Agent.Send(Response);
        }

        #endregion

        #region Private

        /// <summary>
        /// Shown when the target agent cannot take a callback or did not answer the state query in
        /// time.
        /// </summary>
        private void DisplayError()
        {
            XtraMessageBox.Show(parentForm, Captions.Rückruf_ist_nicht_möglich, Captions.Fehler_bei_der_Rückrufanfrage,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void DisplayTimeoutMessage()
        {
            // The caption's placeholder is filled with an empty string.
            string nicht = string.Format(Captions.Mitarbeiter_0_reagiert_nicht, "");
            XtraMessageBox.Show(parentForm, nicht, Captions.Antwort, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void DisplayOmError()
        {
            string text = string.Format(Captions.Die_Rückrufanfrage_für_0_konnte_nicht_angelegt_werden, "");
            // The box is shown on a new thread, so this method returns without waiting for the
            // user to close it.
            new System.Threading.Thread(delegate (object x)
            {
                XtraMessageBox.Show(parentForm, text, Captions.Fehler_bei_der_Rückrufanfrage, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }).Start();
        }
        #endregion

        #endregion
    }
}
