/*
 * Parses a call history response into call entries and one dictionary of standing data entries
 * shared by those calls. Item 0 holds the agent id and item 4 the list of calls; each call's item
 * 8 holds its standing data, read in one of two formats depending on a global setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.AgentCallHistory
{
    [PowerMessage(MessageId = PowerMessageId.AcdAgentCallsHistoryResponse)]
    public class AgentCallsHistoryResponse : PowerMessage
    {
        private readonly int                                 agentId;
        private readonly List<AgentCallHistoryEntry>        calls;
        private readonly Dictionary<int, StandingDataEntry> standingDataEntrys;
             
        public AgentCallsHistoryResponse(PowerHeader header, string data) : base(header)
        {
            DataItems powerMessageData = new DataItems(data);
            agentId  = powerMessageData[0].GetInt();
            calls    = new List<AgentCallHistoryEntry>();
            standingDataEntrys = new Dictionary<int, StandingDataEntry>();
            
            // Each item of item 4 describes one call.
            foreach (DataItems historyEntryData in powerMessageData[4])
            {
                // Calls with fewer than 8 fields are skipped without an error.
                if (historyEntryData.Count < 8) continue;
                string phoneNumber          = historyEntryData[0].GetString(string.Empty);
                // Field 2 is not read.
                DateTime stateTime             = historyEntryData[1].GetDateTime(DateTime.MinValue);
             
                bool     connected             = historyEntryData[3].GetBool(false);
                bool     inbound               = historyEntryData[4].GetBool(true);
                string   serviceNumberName     = historyEntryData[5].GetString(string.Empty);
                int      groupId               = historyEntryData[6].GetInt(0);
                int      costCenterId          = historyEntryData[7].GetInt(0);
                var callHistoryEntry   = new AgentCallHistoryEntry(phoneNumber, stateTime, connected, inbound,groupId, costCenterId, serviceNumberName);
                Dictionary<int,StandingDataEntry> entrys = null;
                // The global setting picks the format of field 8: structured items, or a single
                // string parsed with the numbers 3, 8 and 9.
                if (GlobalConstantValues.IsAsSupportingNewStammdata)
                {
                    entrys = StandingDataEntryFactory.CreateDictionary(historyEntryData[8]);
                }
                else
                {
                    entrys = StandingDataEntryFactory.CreateFromUnconventionalString(historyEntryData[8].LayerValue, 3, 8, 9);
                }
                // The first entry seen for an Id is kept; later calls with that Id do not replace
                // it.
                foreach (StandingDataEntry tmpEntry in entrys.Values.Where(tmpEntry => !standingDataEntrys.ContainsKey(tmpEntry.Id))) standingDataEntrys[tmpEntry.Id] = tmpEntry;
                // Each call gets the shared instance for its Id, so two calls naming Id 5 hold the
                // same object.
                foreach (int id in entrys.Keys) callHistoryEntry.AddStandingDataEntry(standingDataEntrys[id]);
                calls.Add(callHistoryEntry);
            }
        }

        public IEnumerable<AgentCallHistoryEntry> Calls => calls;

        public Dictionary<int, StandingDataEntry> StandingDataEntrys => standingDataEntrys;

        internal override string GetLogAbleData(string data)
        {
            // Log text gives only the agent id and the number of parsed calls, not their content.
            return string.Format("AgentCallsHistoryResponse AgentId={0}, Entrys={1}", agentId, calls.Count);
        }
    }
}
