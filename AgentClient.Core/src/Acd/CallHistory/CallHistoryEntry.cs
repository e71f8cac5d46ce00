/*
 * Holds one agent-history row and turns its CallStatus into the labels and icons the history grid
 * shows. AcdCallHistory fills the stored fields and appends details through
 * AddCallHistoryEntryDetail. The label and image getters recompute from callStatus on every read,
 * so changing CallStatus changes every derived column at once. CompareTo gives a full ordering
 * that reads the first detail of both entries, so every entry must hold at least one detail before
 * it is sorted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;

namespace AgentClient.Core.Acd.CallHistory
{
    using Resources = AgentClient.Core.Properties.Resources;

    /// <summary>
    /// One contact in the agent history, with display text and icons derived from CallStatus.
    /// </summary>
    public class CallHistoryEntry : IComparable
    {
        /// <summary>
        /// AcdCallHistory keeps only entries whose id is above zero, and CompareTo uses this id as
        /// its last tie-breaker.
        /// </summary>
        private int historyId;
        private string groupName;
        private DateTime statusTime;
        private AcdCallStatus callStatus;
        private string callComment;
        private string workitemUuid;
        private string transactionUuid;
        /// <summary>
        /// Created once in the constructor and never replaced, so Details is never null. Index 0 is
        /// the detail that CompareTo reads.
        /// </summary>
        private readonly List<CallHistoryEntryDetails> details;
        private bool autoReply;
        /// <summary>
        /// A one-pixel blank bitmap is used instead of null so the grid's image column draws
        /// nothing for rows without attachments.
        /// </summary>
        private Image EmptyImage = new Bitmap(1,1);

        /// <summary>
        /// The details list has to exist here because AddCallHistoryEntryDetail and CompareTo use
        /// it without a null check.
        /// </summary>
        public CallHistoryEntry()
        {
            details = new List<CallHistoryEntryDetails>();
        }

        internal int HistoryId
        {
            get { return historyId; }
            set { historyId = value; }
        }

        /// <summary>
        /// Coarse label used only for calls versus email; every other channel gives an empty
        /// string.
        /// </summary>
        [UsedImplicitly]
        public string CallOrMail
        {
            get
            {
                // InterimReply counts as E-Mail here. HistoryType gives it a label of its own, so
                // the two columns can differ for the same row.
                switch (CallStatus)
                {
                    case AcdCallStatus.ConnectedInbound:
                    case AcdCallStatus.NoConnectInbound:
                    case AcdCallStatus.ConnectedOutbound:
                    case AcdCallStatus.NoConnectOutbound:
                        // The labels are German UI text shown directly in the grid.
                        return "Anruf";
                    case AcdCallStatus.MailInbound:
                    case AcdCallStatus.MailOutbound:    
                    case AcdCallStatus.InterimReply:
                        return "E-Mail";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// A finer label per channel that ignores direction. DataSet, Chat and WhatsApp get a label
        /// here, although CallOrMail returns an empty string for them.
        /// </summary>
        [UsedImplicitly]
        public string HistoryType
        {
            get
            {
                switch (CallStatus)
                {
                    case AcdCallStatus.ConnectedInbound:
                    case AcdCallStatus.ConnectedOutbound:
                    case AcdCallStatus.NoConnectInbound:
                    case AcdCallStatus.NoConnectOutbound:
                        return "Anruf";
                    case AcdCallStatus.DataSet:
                        return "Vorgang";
                    case AcdCallStatus.FacebookInbound:
                    case AcdCallStatus.FacebookOutbound:
                        return "Facebook";
                    case AcdCallStatus.MailInbound:
                    case AcdCallStatus.MailOutbound:
                        return "E-Mail";
                    case AcdCallStatus.SmsInbound:
                    case AcdCallStatus.SmsOutbound:
                        return "SMS";
                    case AcdCallStatus.LetterInbound:
                    case AcdCallStatus.LetterOutbound:
                        return "Brief";
                    case AcdCallStatus.FaxInbound:
                    case AcdCallStatus.FaxOutbound:
                        return "Fax";
                    case AcdCallStatus.TwitterInbound:
                    case AcdCallStatus.TwitterOutbound:
                        return "Twitter";
                    case AcdCallStatus.Chat:
                        return "Chat";
                    case AcdCallStatus.Whatsapp:
                        return "WhatsApp";
                    case AcdCallStatus.InterimReply:
                        return "Zwischenbescheid";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// This is the only input for CallOrMail, HistoryType and both image getters, so a status
        /// missing from a switch shows as empty text or no image.
        /// </summary>
        [UsedImplicitly]
        public AcdCallStatus CallStatus
        {
            get { return callStatus; }
            set { callStatus = value; }
        }

        /// <summary>
        /// Returns null for statuses not listed, which leaves the cell without an image.
        /// </summary>
        [UsedImplicitly]
        public Image CallStatusImage
        {
            get
            {
                switch (callStatus)
                {
                    case AcdCallStatus.ConnectedInbound:
                    case AcdCallStatus.ConnectedOutbound:
                        // Connected calls share one icon in both directions, and direction is
                        // shown only by CallStatusImageInOut.
                        return             Resources.annehmen;
                    case AcdCallStatus.NoConnectInbound:
                    case AcdCallStatus.NoConnectOutbound:
                        return             Resources.phoneRed_24x24;
                    case AcdCallStatus.MailInbound:
                    case AcdCallStatus.MailOutbound:
                        return             Resources.eMail_24x24;
                    case AcdCallStatus.DataSet:
                        return             Resources.process_24x24;
                    case AcdCallStatus.Chat:
                        return             Resources.chat_24x24;
                    case AcdCallStatus.Whatsapp:
                        return             Resources.whatsapp_24x24;
                    case AcdCallStatus.SmsInbound:
                    case AcdCallStatus.SmsOutbound:
                        return             Resources.sms_24x24;
                    case AcdCallStatus.FacebookInbound:
                    case AcdCallStatus.FacebookOutbound:
                        return             Resources.facebook_24x24;
                    case AcdCallStatus.LetterInbound:
                    case AcdCallStatus.LetterOutbound:
                        return             Resources.document_24x24;
                    case AcdCallStatus.FaxInbound:
                    case AcdCallStatus.FaxOutbound:
                        return             Resources.fax_24x24;
                    case AcdCallStatus.TwitterInbound:
                    case AcdCallStatus.TwitterOutbound:
                        return             Resources.twitter_24x24;
                    // Interim replies reuse the mail icon, so in this column they look like
                    // ordinary mail.
                    case AcdCallStatus.InterimReply:
                        return             Resources.eMail_24x24;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gives the direction arrow. InterimReply is grouped with the outbound statuses.
        /// </summary>
        [UsedImplicitly]
        public Image CallStatusImageInOut
        {
            get
            {
                switch (callStatus)
                {
                    case AcdCallStatus.ConnectedInbound:
                    case AcdCallStatus.NoConnectInbound:
                    case AcdCallStatus.MailInbound:
                    case AcdCallStatus.SmsInbound:
                    case AcdCallStatus.FacebookInbound:
                    case AcdCallStatus.LetterInbound:
                    case AcdCallStatus.FaxInbound:
                    case AcdCallStatus.TwitterInbound:
                        return Resources.arrowIn_24x24;
                    case AcdCallStatus.ConnectedOutbound:
                    case AcdCallStatus.NoConnectOutbound:
                    case AcdCallStatus.MailOutbound:
                    case AcdCallStatus.SmsOutbound:
                    case AcdCallStatus.FacebookOutbound:
                    case AcdCallStatus.LetterOutbound:
                    case AcdCallStatus.FaxOutbound:
                    case AcdCallStatus.TwitterOutbound:
                    case AcdCallStatus.InterimReply:
                        return Resources.arrowOut_24x24;
                    case AcdCallStatus.DataSet:
                    case AcdCallStatus.Chat:
                    case AcdCallStatus.Whatsapp:
                        // Channels without a direction get a blank image rather than null; each
                        // read allocates a new bitmap.
                        return new Bitmap(1, 1);
                    // Statuses not listed return null, unlike the directionless channels above,
                    // which get a blank bitmap.
                    default:
                        return null;
                }
            }
        }

        [UsedImplicitly]
        public string CallComment
        {
            get { return callComment; }
            set { callComment = value; }
        }

        public string WorkitemUuid
        {
            get { return workitemUuid; }
            set { workitemUuid = value; }
        }

        public string TransactionUuid
        {
            get { return transactionUuid; }
            set { transactionUuid = value; }
        }

        [UsedImplicitly]
        public DateTime StatusTime
        {
            get { return statusTime; }
            set { statusTime = value; }
        }

        [UsedImplicitly]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Used only as a late tie-breaker in CompareTo.
        /// </summary>
        private bool IsConnected
        {
            // Counts only the two connected call statuses. Mail and other channels are never
            // connected here.
            get { return callStatus == AcdCallStatus.ConnectedInbound || callStatus == AcdCallStatus.ConnectedOutbound; }
        }

        [UsedImplicitly]
        public List<CallHistoryEntryDetails> Details
        {
            get { return details; }
        }

        [UsedImplicitly]
        public bool AutoReply
        {
            get { return autoReply; }
            set { autoReply = value; }
        }

        /// <summary>
        /// The paperclip is shown only when AttachmentCountString parses to a number above zero;
        /// null or non-numeric text shows the blank image.
        /// </summary>
        [UsedImplicitly]
        public Image AttachmentImage
        {
            get
            {
                // The per-instance blank bitmap is returned for every non-paperclip case, so
                // repeated reads for the same entry give the same image object.
                var image = EmptyImage;
                // The -1 never reaches the checks, because TryParse overwrites it with 0 on
                // failure.
                int value = -1;
                // For example, "3" parses to 3 and shows the paperclip, while "0", "-2" or "abc"
                // leave the blank image.
                if (int.TryParse(AttachmentCountString, out value))
                {
                    if (value > 0)
                    {
                        image = Resources.paperclip_24x24;
                    }
                }
                return image;
            }
        }

        /// <summary>
        /// Write-only from outside; it is read only by AttachmentImage.
        /// </summary>
        public string AttachmentCountString { private get; set;}

        /// <summary>
        /// Details are kept in the order added, so the first call decides which detail CompareTo
        /// compares.
        /// </summary>
        internal void AddCallHistoryEntryDetail(CallHistoryEntryDetails detail)
        {
            details.Add(detail);
        }

        /// <summary>
        /// Orders by status time, then agent, group, cost centre, phone number, comment, connected
        /// time, connection state and history id. A non-entry compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Any object that is not a CallHistoryEntry, including null, becomes null here and is
            // handled by the next line.
            var  right = obj as CallHistoryEntry;
            if (right == null) return 1;

            int result;

            // The earliest status time sorts first. Only entries with exactly equal times reach
            // the later keys.
            result = statusTime.CompareTo(right.StatusTime);
            if (result != 0) return result;

            // This assumes both entries have at least one detail; an entry without details throws
            // here.
            result = string.Compare(details[0].AgentName, right.details[0].AgentName, StringComparison.Ordinal);
            if (result != 0) return result;

            // Ordinal comparison is case-sensitive, and string.Compare places a null name before
            // any non-null name.
            result = string.Compare(groupName, right.groupName, StringComparison.Ordinal);
            if (result != 0) return result;

            result = string.Compare(details[0].CostCenterName, right.details[0].CostCenterName, StringComparison.Ordinal);
            if (result != 0) return result;

            result = string.Compare(details[0].PhoneNumber, right.details[0].PhoneNumber, StringComparison.Ordinal);
            if (result != 0) return result;

            result = string.Compare(CallComment, right.CallComment, StringComparison.Ordinal);
            if (result != 0) return result;

            // Connected time is compared as a number, so 30 sorts before 45.
            result = details[0].ConnectedTime.CompareTo(right.details[0].ConnectedTime);
            if (result != 0) return result;

            // Because false sorts before true, a not-connected row comes before a connected one
            // when every earlier key is equal.
            result = IsConnected.CompareTo(right.IsConnected);
            if (result != 0) return result;

            // Two entries with equal values in every key, including the history id, compare as 0.
            result = historyId.CompareTo(right.historyId);

            return result;
        }
    }
}
