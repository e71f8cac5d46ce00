/*
 * Starts agent processing of the current UMS message and sends an edited transaction's work item
 * and attachments to a REST service. Both start paths check that the message is not cached, that
 * the agent is waiting for UMS and that the message was not already started, then call
 * StartEmsProcessing. StartEmsProcessing stores the message id in lastUmsMessageStart so the same
 * message cannot be started twice, opens a chat for chat-like transactions and sends an
 * AcdStartWorkitem. PostTransactionDataToRestService combines attachment upload, external-object
 * building and the final post into one success flag.
 */
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ScreenRecording;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
        /// <summary>
        /// A failed parse leaves result at 0, so null, empty or non-numeric text returns 0; "42"
        /// returns 42.
        /// </summary>
        private long GetInt64(string value)
        {
            long.TryParse(value, out var result);
            return result;
        }

        /// <summary>
        /// Keeps only entries accepted by IsMailAddress and joins them with ';'. For example, {A,
        /// B, C} with B rejected gives "A;C". Null input or no accepted entries gives an empty
        /// string.
        /// </summary>
        private static string CombineEmailAddresses(IEnumerable<string> mailaddresses)
        {
            var text = string.Empty;
            if (mailaddresses != null)
            {
                foreach (var mailaddress in mailaddresses)
                {
                    if (IsMailAddress(mailaddress, false))
                    {
                        text += mailaddress;
                        text += ";";
                    }
                }

                // Removes the separator left after the last address.
                text = text.TrimEnd(';');
            }

            return text;
        }

        #region HandleAgentAcceptAction

        public void StartEmsProcessingManuel(bool groupChanged = false)
        {
            try
            {
                Logger.Debug("#{0} {1}, {2}", new object[3]
                {
                404,
                Logger.GetMyFullName(),
                CurrentMessage.Uuid
                });
                // A manual start also requires the Transaction channel. If any condition fails,
                // the values checked here are logged instead.
                if (!CurrentMessage.Cached && AcdAgent.UmsStateValue == UmsStateValues.WaitingForUms &&
                    CurrentMessage.UmsChannel == UmsInboundChannels.Transaction &&
                    lastUmsMessageStart != CurrentMessage.UmsMessageId)
                {
                    // A group-change call starts only while gcAvailable is set. Clearing it here
                    // uses up that permission, so a repeated group-change call does nothing until
                    // the flag is set again.
                    if (!groupChanged || gcAvailable)
                    {
                        gcAvailable = false;
                        StartEmsProcessing(AcdAgent.GetAgentId, CurrentMessage.UmsMessageId);
                    }
                }
                else
                {
                    Logger.WarnM("Manual starting skipped.");
                    Logger.InfoM("CurrentMessage.Cached: {0}, UmsState: {1}, UmsChannel: {2}, lastUmsMessageStart: {3}, UmsMessageId: {4}", new object[5]
                    {
                    CurrentMessage.Cached,
                    AcdAgent.UmsStateValue,
                    CurrentMessage.UmsChannel,
                    lastUmsMessageStart,
                    CurrentMessage.UmsMessageId
                    });
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        #endregion

        protected override void StartEmsAgentProcessing()
        {
            try
            {
                Logger.Debug("#{0} {1}, {2}", new object[3]
                {
                404,
                Logger.GetMyFullName(),
                CurrentMessage.Uuid
                });
                // Unlike the manual path there is no channel check, but the group's AutoEmsStart
                // setting or a new message is required.
                if (!CurrentMessage.Cached && AcdAgent.UmsStateValue == UmsStateValues.WaitingForUms &&
                    (ConfigController.GetGroupConfig(CurrentMessage.GroupId).AutoEmsStart ||
                     CurrentMessage.IsNewMessage) && lastUmsMessageStart != CurrentMessage.UmsMessageId)
                {
                    StartEmsProcessing(AcdAgent.GetAgentId, CurrentMessage.UmsMessageId);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
            }
        }

        private void StartEmsProcessing(GetId agentId, int messageId)
        {
            CurrentMessage.StartDataSetProcessingTime = DateTime.Now;
            // This is recorded before the work item is sent, so both start paths refuse this
            // message id from now on.
            lastUmsMessageStart = CurrentMessage.UmsMessageId;
            if (IsCurrentEmsTransactionTypeKindofChat)
            {
                // For chat-like transactions the chat is opened with the connection's session key
                // before the ACD is told to start the work item.
                OpenChat(CurrentTransactionUuid, emsConnection.GetSessionKey());
            }

            AcdAgent.Send(new AcdStartWorkitem(agentId, messageId));
        }

        /// <summary>
        /// With a null workitem it uses the transaction's first work item and AttachedFiles and
        /// only adds external content, posting nothing. Otherwise it uses the given work item and
        /// the attachmentFiles field, adds the work item to the transaction and posts. Returns
        /// false if any step fails.
        /// </summary>
        private bool PostTransactionDataToRestService(EmsTransaction modifiedTransaction, dynamic workitem,
            bool isFailedMail = false)
        {
            var flag = true;
            var flag2 = false;
            List<TransactionExternalObject> list;
            dynamic iWorkitem;
            if (workitem == null)
            {
                flag2 = true;
                iWorkitem = modifiedTransaction.GetFirstWorkItem();
                if (modifiedTransaction.AttachedFiles != null)
                {
                    list = modifiedTransaction.AttachedFiles.ToList();
                }
                else
                {
                    list = new List<TransactionExternalObject>();
                }
            }
            else
            {
                iWorkitem = workitem;
                list = attachmentFiles;
            }

            try
            {
                Logger.Debug("#{0} {1}", new object[2]
                {
                404,
                Logger.GetMyFullName()
                });
                // Without a current transaction uuid nothing is sent.
                if (string.IsNullOrEmpty(this.CurrentTransactionUuid))
                {
                    return false;
                }

                iWorkitem.external_content();
                if (list != null && list.Count > 0)
                {
                    // A failed upload makes the result false, but the external objects are still
                    // added to the work item.
                    flag &= this.UploadAttachment(list);
                    foreach (var ext in list)
                    {
                        dynamic val = new DynamicXml("external_object");
                        val.uuid = ext.Uuid;
                        // Attachments are described by content-name; every other external type is
                        // described by content-reference-id.
                        if (ext.ExternalType == WorkitemExternalType.Attachment)
                        {
                            val["content-type"] = ext.ContentType;
                            val["external-type"] = ext.ExternalType;
                            val["content-name"] = ext.ContentName;
                        }
                        else
                        {
                            val["content-type"] = ext.ContentType;
                            val["external-type"] = ext.ExternalType;
                            val["content-reference-id"] = ext.ContentReferenceId;
                        }

                        iWorkitem.external_content.Add(val);
                    }
                }

                // Text module usage is posted under the work item uuid in both modes.
                this.PostTextmoduleUsage(iWorkitem.uuid);
                if (!flag2)
                {
                    modifiedTransaction.AddWorkItem(iWorkitem);
                    // The whole transaction is posted when it is new and a call exists, or when
                    // SendComplete is set. Otherwise only the work item goes out: PUT for a failed
                    // mail, POST otherwise.
                    if ((EmsTransaction.IsNewTransaction(this.emsTransaction) && this.HasCall) ||
                        this.emsTransaction.SendComplete)
                    {
                        flag &= this.PostNewTransaction(modifiedTransaction, true, null);
                    }
                    else
                    {
                        flag = ((!isFailedMail)
                            ? (flag & this.PostModifiedWorkItem(iWorkitem))
                            : (flag & this.PutModifiedWorkItem(iWorkitem)));
                    }
                }

                return flag;
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported as a failed post.
                Logger.ErrorException(e, null);
                return false;
            }
        }
    }
}
