/*
 * Converts a UMS history response in XML into a list of call history entries, one for each
 * workitem element. Each workitem is read through a dynamic XML wrapper. Its direction and channel
 * set the status, and a Unix-seconds timestamp is turned into local time. One detail record
 * carries the sender, entrance and agent. Any workitem that throws while being read is logged and
 * skipped, so the list can hold fewer entries than the response has workitems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Enums;
using AgentClient.Core.Acd.ConfigData;
using Newtonsoft.Json.Linq;
using HtmlAgilityPack;

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {

        #region UMS methods

        private List<CallHistoryEntry> BuildListFromHistoryResponse(string responseValue)
        {
            List<CallHistoryEntry> historyList = new List<CallHistoryEntry>();
            dynamic historyResponse = DynamicXml.Parse(responseValue);

            Random rnd = new Random();
            // This is the UTC Unix epoch, so a timestamp of 86400 seconds gives 1970-01-02 00:00
            // UTC before conversion to local time.
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            foreach (var item in DynamicXml.GetList(historyResponse.workitem))
            {
                try
                {
                    CallHistoryEntry historyEntry = new CallHistoryEntry();
                    // HistoryId is drawn at random from 0 to 9,999,999 rather than read from the
                    // workitem.
                    historyEntry.HistoryId = rnd.Next(10000000);
                    if (item.group != null)
                        historyEntry.GroupName = item.group.Value;
                    if (item.direction == "to_extern")
                        historyEntry.CallStatus = AcdCallStatus.MailOutbound;
                    else
                        historyEntry.CallStatus = AcdCallStatus.MailInbound;
                    // A recognised channel overrides the direction status; unknown or other
                    // channels keep MailOutbound or MailInbound.
                    if (item.channel != null)
                    {
                        EmsChannelSimpleType emsChannelSimpleType;
                        // The parse ignores case, so "WhatsApp" matches the whatsapp member.
                        if (Enum.TryParse(item.channel, true, out emsChannelSimpleType))
                        {
                            switch (emsChannelSimpleType)
                            {
                                case EmsChannelSimpleType.chat:
                                    historyEntry.CallStatus = AcdCallStatus.Chat;
                                    break;
                                case EmsChannelSimpleType.whatsapp:
                                    historyEntry.CallStatus = AcdCallStatus.Whatsapp;
                                    break;
                                case EmsChannelSimpleType.dataset:
                                    historyEntry.CallStatus = AcdCallStatus.DataSet;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Any direction other than "to_extern" counts as inbound and takes its time
                    // from entrytime; outbound items use sendtime.
                    if (item.direction != "to_extern")
                        historyEntry.StatusTime = epoch.AddSeconds(Convert.ToInt64(GetInt64(item.entrytime.Value))).ToLocalTime(); // convert UTC time from UMS to local time
                    else
                        historyEntry.StatusTime = epoch.AddSeconds(Convert.ToInt64(GetInt64(item.sendtime.Value))).ToLocalTime();

                    if (item.demo != null && Convert.ToBoolean(item.demo))
                    {
                        // For demo workitems, the already local time is passed through
                        // FakeController.ConvertToLastDay.
                        historyEntry.StatusTime = FakeController.ConvertToLastDay(historyEntry.StatusTime);
                    }
                    if (item.subject != null)
                        historyEntry.CallComment = item.subject.Value;
                    historyEntry.WorkitemUuid = item.uuid;
                    if (!string.IsNullOrEmpty(item.autoreply))
                        historyEntry.AutoReply = Convert.ToBoolean(item.autoreply);

                    if (item.transactionUUID != null)
                        historyEntry.TransactionUuid = item.transactionUUID.Value;

                    // The detail gets an empty reason list, 0 and an empty string. Unlike group or
                    // subject, from, entrancename and agent are read here without a null check.
                    historyEntry.AddCallHistoryEntryDetail(new CallHistoryEntryDetails(new List<CallReason>(), 0, item.from.Value, string.Empty, item.entrancename.Value, item.agent.Value));

                    // The attachment count stays a string and is null when the element is absent.
                    historyEntry.AttachmentCountString = item.attachmentcount == null ? null : item.attachmentcount.Value;

                    historyList.Add(historyEntry);
                }
                catch (Exception ex)
                {

                    // The error is logged and the loop moves on to the next workitem.
                    Logger.ErrorException(ex);
                }
            }

            return historyList;
        }

        #endregion
    }
}
