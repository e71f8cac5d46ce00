/*
 * Turns an ACD call history message into a list of CallHistoryEntry objects. The constructor only
 * stores the parsed payload, and Entrys stays empty until CreateHistoryEntries runs with a
 * ConfigController that resolves group names and call reasons. Each record is read by fixed field
 * positions. Records without a positive id are dropped, and records that throw are logged and
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallHistory
{
    [PowerMessage(MessageId = PowerMessageId.AcdCallHistory)]
    public class AcdCallHistory : PowerMessage
    {
        /// <summary>
        /// The last parsed entry of this message sets the field.
        /// </summary>
        private int agentId;

        private readonly List<CallHistoryEntry> callHistoryEntrys;
        private readonly DataItems dataItems;

        public AcdCallHistory(PowerHeader header, string data)  : base(header)
        {
            // The payload is parsed without being walked here; its records are iterated later by
            // CreateHistoryEntries.
            var dataItems     = new DataItems(data, 0, false);
            callHistoryEntrys = new List<CallHistoryEntry>();
            this.dataItems    = dataItems;
        }

        /// <summary>
        /// Each call appends to the same list, so calling it twice yields every entry twice.
        /// </summary>
        internal void CreateHistoryEntries(ConfigController configController)
        {
            foreach (DataItems item in dataItems)
            {
                // The try is inside the loop, so a malformed record is logged and the remaining
                // records are still processed.
                try
                {
                    var historyEntry = CreateHistoryEntry(item, configController);
                    // GetInt(0) makes a missing id 0, so such records, like any with a zero or
                    // negative id, never reach the list.
                    if (historyEntry.HistoryId > 0)
                        callHistoryEntrys.Add(historyEntry);

                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        private CallHistoryEntry CreateHistoryEntry(DataItems item, ConfigController configController)
        {
            // Field positions: 0 history id, 3 group name, 8 status time (current local time when
            // absent), 13 call comment.
            var callHistoryEntry = new CallHistoryEntry
                                       {
                                           HistoryId    = item[0].GetInt(0),
                                           GroupName    = item[3].GetString(string.Empty),
                                           StatusTime  = item[8].GetDateTime(DateTime.Now),
                                           CallComment = item[13].GetString(string.Empty)
                                       };

            // Overwritten on every record, including ones later discarded for a non-positive id.
            agentId = item[2].GetInt(0);
            var costCenterId = item[4].GetInt(0);
            // A cost center id of 0 skips the check. For id 7 with group "Sales" in the message
            // while the config returns another name for 7, the customer config is refreshed before
            // FillCallCodes looks up reasons below.
            if (costCenterId != 0 && !callHistoryEntry.GroupName.Equals(configController.GetGroupName(costCenterId)))
            {
                configController.RefreshCustomerConfig();
            }
            var   costCenterName = item[5].GetString(string.Empty);
            // Field 12 holds reason tokens joined by ':', each parsed in FillCallCodes.
            var   reasons        = item[12].GetString().Split(new[] { ':' });

            // Details take connected time from field 10, phone number from 15 and agent name from
            // 1. The service number name is always empty, and the cost center name
            // "DefaultKostenstelle" is shown as empty.
            callHistoryEntry.AddCallHistoryEntryDetail(new CallHistoryEntryDetails(
                FillCallCodes(reasons, configController), item[10].GetInt(0), item[15].GetString(string.Empty),
                costCenterName == "DefaultKostenstelle" ? string.Empty : costCenterName,
                string.Empty, item[1].GetString(string.Empty)));

            // Only the exact value 1 counts as connected. Together with the inbound flag from
            // field 9, this gives four possible statuses.
            var connected = item[14].GetInt(0) == 1;
            var inbound          = item[9].GetBool(false);
            if (inbound)
                callHistoryEntry.CallStatus = connected ? AcdCallStatus.ConnectedInbound : AcdCallStatus.NoConnectInbound;
            else
                callHistoryEntry.CallStatus = connected ? AcdCallStatus.ConnectedOutbound : AcdCallStatus.NoConnectOutbound;

            return callHistoryEntry;
        }

        /// <summary>
        /// Each token's part before the first '_' is a reason id. For "3_a:5_b:3_c" it looks up
        /// reasons 3, 5 and 3, adding the second 3 only if List.Contains does not match it. A null
        /// controller gives an empty list, and on an exception the reasons collected so far are
        /// returned.
        /// </summary>
        private static List<CallReason> FillCallCodes(IEnumerable<string> joinedCodes, ConfigController configController)
        {
            var codes = new List<CallReason>();
            try
            {
                foreach (var reasonString in joinedCodes)
                {
                    // Empty tokens come from leading, trailing or doubled colons.
                    if (reasonString.Length <= 0) continue;
                    var rasonItems = new DataItems(reasonString.Split('_'));
                    if (rasonItems.Count < 1) continue;
                    var reasonId = rasonItems[0].GetInt(0);
                    if (configController != null)
                    {
                        var reason = configController.GetCallReason(reasonId);
                        if (!codes.Contains(reason))
                            codes.Add(reason);
                    }
                }

                return codes;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);                
                return codes;
            }
        }

        internal int AgentId
        {
            get { return agentId; }
        }

        /// <summary>
        /// Returns the live list, so callers see entries added by later CreateHistoryEntries calls.
        /// </summary>
        internal List<CallHistoryEntry> Entrys
        {
            get { return callHistoryEntrys; }
        }
    }
}
