/*
 * Turns one group configuration response into a settings object that the rest of the client reads
 * through properties. The public constructor splits the raw data string into positional DataItems
 * and reads each position in turn. It hands the nested positions to private helpers that build the
 * quick dial ids, UMS permissions, email reasons, call reason text fields and the non-voice
 * ringtone. The internal constructor sets only the id, name and topicality, and gives empty or
 * false defaults to the other collections and flags. Once built, the values can only be read,
 * except for DefaultQuickdial and the internally settable FreeTxtInputForRecordingSubject.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    using AgentClient.Core.Acd.EmailQualifying;
    using AgentClient.Core.Communication;
    using AgentClient.Core.VoiceRecording;
    using AgentClient.CrossCutting.Logger;

    /// <summary>
    /// Per-group settings response. Positions past 9 are read without checking the count.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdGroupConfigDataResponse)]
    public class GroupConfig : PowerMessage, IGroupFeatures
    {
        private readonly int groupId;
        private readonly string name;

        /// <summary>
        /// Time stamp read from position 2 and shown by ToString.
        /// </summary>
        private readonly DateTime topicality;

        /// <summary>
        /// Holds the parsed call reasons together with their enabled flag, which CallReasons,
        /// CallReasonsEnabled and CallReasonsAvailable all read.
        /// </summary>
        private readonly CallReasonCustody callReasonCustody;

        /// <summary>
        /// Holds the quick dial ids in server order, with the zero entries already dropped.
        /// </summary>
        private readonly List<int> groupQuickDialIds;

        private readonly AcdUmsPermissions acdUmsPermissions;

        private readonly VoiceRecodingSetting voiceRecordingSetting;

        private readonly List<EmailReason> emailQualifyingReasons;

        private readonly bool waitingTimeVisible;

        /// <summary>
        /// Maps each call reason text field id to its text, keeping only the first text for each
        /// id.
        /// </summary>
        private readonly Dictionary<int, string> callReasonTextFields;
        private readonly bool forceCallReasonInWrapUp;
        private readonly bool forcedContactReasonForFinishNonVoice;
        private readonly bool forcedContactReasonForSendNonVoice;

        internal GroupConfig(int id, string name, DateTime topicality)
            : base(PowerMessageId.AcdGroupConfigDataResponse)
        {
            this.groupId = id;
            this.name = name;
            this.topicality = topicality;
            // Starts with an empty reason list and the flag argument set to false, so
            // CallReasonsAvailable is false for this object.
            this.callReasonCustody = new CallReasonCustody(new List<CallReason>(), false);
            this.groupQuickDialIds = new List<int>();
            // All six permissions are false, the same value CreateUmsPermissions falls back to
            // when reading fails.
            this.acdUmsPermissions = new AcdUmsPermissions(false, false, false, false, false, false);
            this.voiceRecordingSetting = new VoiceRecodingSetting();
            this.emailQualifyingReasons = new List<EmailReason>();
            AutoEmsStart = false;
        }

        public GroupConfig(PowerHeader header, string data)
            : base(header)
        {
            
            // Every index below is a position in this parsed data, and a second index reads a
            // child of that position.
            DataItems dataItems = new DataItems(data, 0, false);

            {
                // The out parameter writes straight into the readonly field, which only a
                // constructor is allowed to do.
                dataItems[1].GetValue(out this.groupId);
                dataItems[2].GetValue(out this.topicality);
                // Call reasons are turned on by either the flag in position 3 or the wrap-up flag
                // in position 10.
                this.callReasonCustody = CallReasonFactory.CreateCustody(dataItems[3][1], dataItems[3][0].GetBool() || dataItems[10].GetBool(false));
               
                // Position 4 is a list with one quick dial id per entry.
                this.groupQuickDialIds = CreateQuickDials(dataItems[4]);

                this.name = dataItems[5].GetString();

                this.acdUmsPermissions = CreateUmsPermissions(dataItems[6]);

                this.voiceRecordingSetting = new VoiceRecodingSetting(dataItems[7]);

                this.emailQualifyingReasons = dataItems.Count > 8 ? CreateEMailReasons(dataItems[8]) : new List<EmailReason>();
                // Positions 8 and 9 are checked against the count first, so a shorter response
                // still gives empty values.
                this.waitingTimeVisible = dataItems.Count > 9 && dataItems[9].GetBool(false);

                // Position 10 gives the wrap-up flag itself, and its children 1 and 2 give the
                // non-voice flags.
                this.forceCallReasonInWrapUp = dataItems[10].GetBool(false);
                // Child 1 is the send flag and child 2 is the finish flag, and both default to
                // false.
                this.forcedContactReasonForSendNonVoice = dataItems[10][1].GetBool(false);
                this.forcedContactReasonForFinishNonVoice = dataItems[10][2].GetBool(false);

                this.callReasonTextFields = CreateCallReasontextFields(dataItems[11]);
                this.ShowOutboundCallNumber = dataItems[12].GetString();
                this.AllowUserData = dataItems[13].GetBool(false);
                // The pattern is trimmed and any surrounding slashes are removed before it is
                // stored.
                this.UserDataRegEx = ClearRegExString(dataItems[14].GetString());
                // Auto EMS start and co-browsing default to true when the server sends nothing.
                this.AutoEmsStart = dataItems[15].GetBool(true);
                this.MeetMeCoBrowsing = dataItems[16].GetBool(true);
                this.ChatEntranceUuid = dataItems[17].GetString();
                // This position is read without a fallback value, unlike most of the positions
                // around it.
                this.MaxSnoozeTime = dataItems[18].GetInt();
                // Sets NonVoiceRingtone as a side effect and returns nothing, so the ringtone
                // stays null when no entry matches.
                CreateNotificationSounds(dataItems[19]);
                // Position 20 holds a pair, with the campaign id in child 0 and the callback
                // timeout in child 1, each defaulting to 0.
                this.CampaignId = dataItems[20][0].GetInt(0);
                this.CallbackRequestTimeout = dataItems[20][1].GetInt(0);
                // Here default is false for a bool.
                this.AllowChatDefer = dataItems[21].GetBool(default);
                this.EnableCallInfo = dataItems[22].GetBool(default);
                this.DefaultQuickdial = dataItems[23].GetInt(0);
            }
        }

        /// <summary>
        /// Only the "ReceivedIncoming" sound is used; a later matching entry that is not empty
        /// overrides an earlier one.
        /// </summary>
        private void CreateNotificationSounds(DataItems dataItems)
        {
            // Each entry is a name and value pair, where child 0 holds the sound name and child 1
            // holds the file.
            foreach (DataItems item in dataItems)
            {
                if (item[0].GetString("").Equals("ReceivedIncoming"))
                {
                    if (!string.IsNullOrEmpty(item[1].GetString("")))
                    {
                        this.NonVoiceRingtone = item[1].GetString("");
                    }

                }
            }
        }
        /// <summary>
        /// Email reasons sit in child 1; rows with fewer than two values are skipped.
        /// </summary>
        private static List<EmailReason> CreateEMailReasons(DataItems dataItems)
        {
            List<EmailReason> items = new List<EmailReason>();
            // With fewer than two children there is no child 1, so an empty list is returned, and
            // child 0 is never read.
            if (dataItems.Count < 2)
                return new List<EmailReason>();

            foreach (DataItems item in dataItems[1])
            {
                if (item.Count < 2)
                {
                    continue;
                }
                // The reason id comes from value 0 and the reason text from value 1.
                items.Add(new EmailReason(item[0].GetInt(), item[1].GetString()));
            }

            return items;
        }

        private static AcdUmsPermissions CreateUmsPermissions(DataItems dataItems)
        {
            // Any exception thrown while reading is logged and turned into all-false permissions,
            // so the rest of the message is still parsed.
            try {
                bool autoOpen = dataItems[0].GetBool(false);
                // The bit masks select the channels open without a call: 1 for e-mail, 2 for fax,
                // 4 for SMS, 8 for voice, 16 for letter. For example, 6 allows fax and SMS only.
                BitVector32 bitVector32 = new BitVector32(dataItems[1].GetInt(0));
                // Each mask is a single bit, so each indexer reads one bit. For example, the value
                // 9 (8 + 1) allows voice and e-mail without a call. The during-call flag comes
                // from position 0 and not from the mask.
                return new AcdUmsPermissions(
                    duringCallAllowed: autoOpen,
                    withoutCallEmail: bitVector32[1],
                    withoutCallFax: bitVector32[2],
                    withoutCallSms: bitVector32[4],
                    withoutCallVoice: bitVector32[8],
                    withoutCallLetter: bitVector32[16]);
            }
            catch (Exception ex) {
                Logger.ErrorException(ex);
                return new AcdUmsPermissions(false, false, false, false, false, false);
            }
        }


        /// <summary>
        /// Built from position 7, or left at its default by the internal constructor.
        /// </summary>
        public VoiceRecodingSetting VoiceRecordingSetting => this.voiceRecordingSetting;

        /// <summary>
        /// Strips surrounding slashes only when there are slashes at both ends, so "/a+/" becomes
        /// "a+". Repeated slashes at the ends are all removed.
        /// </summary>
        private string ClearRegExString(string pattern)
        {
            // Trimming first lets a value such as " /a+/ " become "a+". A lone "/" both starts and
            // ends with a slash, so it comes out as an empty string.
            pattern = pattern.Trim();

            if(pattern.StartsWith("/") && pattern.EndsWith("/"))
            {
                pattern = pattern.TrimStart('/');
                pattern = pattern.TrimEnd('/');
            }
            return pattern;
        }

        private static List<int> CreateQuickDials(IEnumerable<DataItems> items)
        {
            List<int> quickDialIds = new List<int>();
            // Each item holds one id.
            foreach (DataItems item in items) {
                // Id 0 means there is no quick dial, so it is skipped.
                var id = item.GetInt();
                if (id != 0)
                {
                    quickDialIds.Add(id);
                }
            }
            return quickDialIds;
        }

        private static Dictionary<int, string> CreateCallReasontextFields(IEnumerable<DataItems> dataItems)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (DataItems dataItem in dataItems)
            {
                // Empty entries are skipped before their id is read.
                if (dataItem.IsEmpty) {
                    continue;
                }
                // When an id comes twice, the first text wins.
                if (!result.ContainsKey(dataItem[0].GetInt(0)))
                    result.Add(dataItem[0].GetInt(0), dataItem[1].GetString(string.Empty));
            }
            return result;
        }

        public int GroupId => this.groupId;

        public string Name => this.name;

        public DateTime Topicality => this.topicality;

        public CallReasonCustody CallReasons => this.callReasonCustody;

        /// <summary>
        /// True when position 3 child 0 or position 10 was set when the custody was created.
        /// </summary>
        public bool CallReasonsEnabled => this.callReasonCustody.Enabled;

        public int FreeTxtInputForRecordingSubject { get; internal set; }

        public AcdUmsPermissions AcdUmsPermissions => this.acdUmsPermissions;

        /// <summary>
        /// Returns the stored list itself as an IList, not a copy.
        /// </summary>
        public IList<int> GroupQuickDialIds => this.groupQuickDialIds;

        internal List<EmailReason> EmailQualifyingReasons => this.emailQualifyingReasons;

        public bool WaitingTimeVisible => this.waitingTimeVisible;

        public Dictionary<int, string> CallReasonTextFields => this.callReasonTextFields;

        public bool ForceCallReasonInWrapUp => this.forceCallReasonInWrapUp;

        /// <summary>
        /// Depends only on the number of reasons and ignores the enabled flag, so reasons can be
        /// available while disabled.
        /// </summary>
        public bool CallReasonsAvailable => CallReasons.Count > 0;

        public string ShowOutboundCallNumber { get; private set; }

        /// <summary>
        /// Passes through to the voice recording setting built from position 7.
        /// </summary>
        public bool HideAutomaticRecordings => this.voiceRecordingSetting.HideAutomaticRecordings;

        public bool ForcedContactReasonForFinishNonVoice => this.forcedContactReasonForFinishNonVoice;

        public bool ForcedContactReasonForSendNonVoice => this.forcedContactReasonForSendNonVoice;

        public bool AutoEmsStart { get; private set; }

        public bool AllowUserData { get; private set; }

        public string UserDataRegEx { get; private set; }

        public bool MeetMeCoBrowsing { get; private set; }

        public string ChatEntranceUuid { get; private set; }

        public int MaxSnoozeTime { get; private set; }

        public string NonVoiceRingtone { get; private set; }

        public int CampaignId { get; private set; }

        public int CallbackRequestTimeout { get; private set; }

        public int OptDataFieldId { get; private set; }

        public bool AllowChatDefer { get; private set; }

        public bool EnableCallInfo { get; private set; }
        /// <summary>
        /// Unlike the other parsed values, this one can be changed by any caller after parsing.
        /// </summary>
        public int DefaultQuickdial { get; set; }

        public override string ToString()
        {
            // The group id is printed under the label integerValue, for example "GroupConfig Sales
            // integerValue=5 Topicality=...".
            return string.Format("GroupConfig {0} integerValue={1} Topicality={2}", name, groupId, Topicality);
        }
    }
}
