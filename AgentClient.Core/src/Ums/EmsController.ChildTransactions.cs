/*
 * Builds call-history summaries for the child transactions of the current EMS transaction, opens
 * chat URLs, finishes transaction work items and announces received transactions. Each child UUID
 * is fetched over the EMS connection, and its start time and subject are read from the parsed XML.
 * A chat opens either in the client's own browser, through the OpenChatInternally event, or as a
 * shell execute call on the ACD agent, depending on configuration. When a transaction arrives, the
 * received event is raised first, and then a chat is opened if that transaction is the chat the
 * agent is processing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Communication;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums.XSD;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using Newtonsoft.Json;


namespace AgentClient.Core.Ums
{

    /// <summary>
    /// EMS bezogener Controller
    /// </summary>
    public partial class EmsController : UmsInboundController, IDisposable
    {
        /// <summary>
        /// Gibt Childransaktionen zurück
        /// </summary>
        /// <returns>Liste von Transaktionen</returns>
        public List<CallHistoryEntry> GetChildTransactionsSummaries()
        {
            // The returned list holds only child entries, so it can be shorter than the child
            // UUIDs when a fetch fails.
            var list = new List<CallHistoryEntry>();
            var childUuids = emsTransaction.GetChildUuids();

            // DateTime.Parse throws on an unparsable SentDate, which ends the method before any
            // child is requested.
            var transactionEntry = new CallHistoryEntry()
            {
                CallComment = emsTransaction.Subject,
                StatusTime = DateTime.Parse(emsTransaction.SentDate),
                CallStatus = AcdCallStatus.MailInbound,
                TransactionUuid = emsTransaction.GetUuid()
            };

            foreach (var childUuid in childUuids)
            {
                var childEntry = new CallHistoryEntry();
                // An empty string comes back when the request fails; such a child is skipped.
                string content = GetChildTransactionContent(childUuid);
                if (string.IsNullOrEmpty(content))
                {
                    continue;
                }
                // The parse and the timestamp read below sit outside any try, so a malformed child
                // makes the whole method throw.
                dynamic dxml = DynamicXml.Parse(content);
                childEntry.TransactionUuid = childUuid;
                childEntry.CallStatus = AcdCallStatus.InterimReply;
                long startTimestamp = long.Parse(dxml.history.entry["startTimestamp"]);
                // The history entry's startTimestamp attribute is converted by FromUnixTimestamp
                // and shifted to local time for display.
                childEntry.StatusTime = DateTimeExtensions.FromUnixTimestamp(startTimestamp).ToLocalTime();

                var workitem = dxml.workitems.workitem;
                try
                {
                    List<DynamicXml> headersList = this.GetWorkitemHeaders(workitem);
                    // The name comparison is case-sensitive, and if several headers are named
                    // subject, the last one wins.
                    foreach (dynamic header in headersList)
                    {
                        if (header["name"].Equals("subject"))
                        {
                            childEntry.CallComment = header.Value;
                        }
                    }
                }
                catch (Exception)
                {
                    // Ignore if header node doesn't exist or misses needed subject node
                }
                
                // A child without a readable subject is still added, with CallComment left unset.
                list.Add(childEntry);
            }

            return list;
        }

        /// <summary>
        ///  Child Transaktionsinhalt anfordern
        /// </summary>
        /// <param name="uuid">UUID einer Transaktion</param>
        /// <returns>Nachrichteninhalt</returns>
        private string GetChildTransactionContent(string uuid)
        {
            // Any exception from the request is logged and turned into an empty string, which the
            // summary loop treats as a child to skip.
            var content = string.Empty;
            try
            {
                //using our connection send a GET to retrieve our historical data
                var endpoint = $"{TransManEndpoint_Transactions}/{uuid}";
                // A plain GET on the transaction resource of the given UUID, sent with no body.
                content = emsConnection.Send(endpoint, RestMethod.GET, null, null);

            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }

            return content;
        }

        /// <summary>
        /// Several header elements come back from the dynamic member as a list and a single element
        /// as one DynamicXml, so the list cast is tried first and the single node is wrapped in a
        /// one-item list.
        /// </summary>
        private List<DynamicXml> GetWorkitemHeaders(dynamic workitem)
        {
            var headers = new List<DynamicXml>();
            try
            {
                var childs = (List<DynamicXml>)workitem.content.headers.header;
                // A null header list leaves the empty list in place.
                if (childs != null)
                {
                    headers = childs;
                }
            }
            catch (Exception)
            {
                // If no header node exists at all this throws out of the catch, and the caller's
                // try around the header loop covers this call.
                var child = (DynamicXml)workitem.content.headers.header;
                if (child != null)
                {
                    headers.Add(child);
                }
            }

            return headers;
        }

        /// <summary>
        /// Startet den MeetMe-Chat.
        /// </summary>
        /// <param name="url">MeetMe-Url.</param>
        public void StartMeetMeChat(string url)
        {
            // The MeetMe URL is opened as given, without the chats path, action and session
            // parameters that OpenChat appends.
            OpenChatCore(url);
        }

        /// <summary>
        /// Example: a configured ChatUrl of "base/ " is trimmed to "base" and becomes
        /// "base/chats/{uuid}?action=start&amp;session={key}".
        /// </summary>
        private void OpenChat(string transactionUuid, string sessionKey)
        {
            // ChatUrl aus der Konfiguration laden.
            var chatUrl = emsConnection.ChatUrl.TrimEnd('/', ' ');

            // Wenn String nicht leer ist, öffnen.
            if (!string.IsNullOrEmpty(chatUrl))
            {
                // Transaction zum URL hinzufügen
                chatUrl = $"{chatUrl}/chats/{transactionUuid}";

                // Action hinzufügen.
                chatUrl += "?action=start";
                
                // Sessionkey hinzufügen.
                chatUrl = $"{chatUrl}&session={sessionKey}";

                OpenChatCore(chatUrl);
            }
            else
            {
                // Sonst Meldung zeigen.
                Logger.Error("MessageBox: " + Captions.ChatUrl_ist_nicht_eingetragen);
                // The box is shown on a new thread, so the caller continues without waiting for
                // the user to close it.
                new Thread(() => XtraMessageBox.Show(Captions.ChatUrl_ist_nicht_eingetragen, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error)).Start();
            }
        }

        private void OpenChatCore(string url)
        {
            // Failures are logged and not rethrown, so opening a chat never raises to the caller.
            try
            {
                // Ein Execute-Call für den Chat anlegen.
                if (configController.OpenChatInClientBrowser)
                {
                    var call = createExecuteCall(url, false);
                    // The call is only handed to subscribers of OpenChatInternally, and with none
                    // attached nothing opens.
                    OpenChatInternally?.Invoke(this, new ExecuteCallEventArgs(call));
                }
                else
                {
                    var call = createExecuteCall(url, true);
                    var responseId = acdAgent.ExecuteShellCall(call);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private ShellExecuteCall createExecuteCall(string url, bool useExternal)
        {
            // useExternal picks an Open shell operation, while false picks the agent client's own
            // browser.
            var operation = useExternal ? ShellExecuteOperation.Open : ShellExecuteOperation.OpenAgentClientBrowser;
            return new ShellExecuteCall(operation, url, "", "", ShellExecuterShowCmd.Show, "Chat", true, ShellExecuteAcdFeatureType.HttpRequestBlock);
        }

        #region Overrides of UmsInboundController

        /// <summary>
        /// Nachbearbeitung des Ums-Eintrages
        /// </summary>
        /// <param name="contactReason">Kontaktgrund</param>
        internal override void FinishNonVoiceItem(CallReason contactReason)
        {
            // Exceptions are logged here, so callers get no signal that the finish failed.
            try
            {
                // Wenn die Nachricht zur Transaktion gehört
                if (CurrentMessage != null && CurrentMessage.UmsChannel == UmsInboundChannels.Transaction)
                {
                    Logger.Debug("#{0} {1} UUID={2} contactReason={3}", 404, Logger.GetMyFullName(), CurrentMessage.Uuid, contactReason);
                    // The message is flagged completed before any request is sent.
                    CurrentMessage.TransactionCompleted = true;
                    // den Kontaktgrund senden
                    if (contactReason != null)
                    {
                        // The contact reason is sent before the finish request and is omitted when
                        // none was chosen.
                        AcdAgent.Send(new NonVoiceContactReasonRequest(AcdAgent.GetAgentId, CurrentMessage, contactReason));
                    }
                    AcdAgent.Send(new FinishWorkitemRequest(AcdAgent.GetAgentId, CurrentMessage.UmsMessageId));
                    // ReleaseEmsTransaction is raised asynchronously only after both requests have
                    // been handed to the agent.
                    InvokeAsyncEventHandler(ReleaseEmsTransaction, EventArgs.Empty);
                }
                else
                {
                    base.FinishNonVoiceItem(contactReason);
                }

            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }

        }

        #endregion

        private void InvokeTransactionReceived(bool readOnly = false)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            // readOnly selects ReadonlyTransactionReceived instead of TransactionReceived, and
            // both carry the current emsTransaction.
            InvokeEventHandler(readOnly ? ReadonlyTransactionReceived : TransactionReceived, new EmsTransactionEventArgs(emsTransaction));
            RequestSourceIdentifier();
            // All three conditions must hold: a chat-type transaction, the agent in ProcessingUms
            // state, and the received transaction's UUID equal to the current one.
            if (IsCurrentEmsTransactionTypeKindofChat && AcdAgent.UmsStateValue == UmsStateValues.ProcessingUms && emsTransaction.GetUuid() == CurrentTransactionUuid)
            {
                OpenChat(CurrentTransactionUuid, emsConnection.GetSessionKey());
            }
        }
    }
}
