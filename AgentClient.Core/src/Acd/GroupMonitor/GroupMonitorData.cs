/*
 * Parses one group-monitor message into GroupMonitorItem rows. DataItems splits the payload into
 * three sections read in order: plain groups, aggregation groups marked IsAggregation, and
 * additional groups marked IsAdditionalGroup. CreateGroupMonitorItem maps each row by fixed
 * position, and CreateWarningValue builds the value-and-colour pairs. The receipt time is kept for
 * DataTopicality.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using Logger = AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.GroupMonitor
{
    [PowerMessage(MessageId = PowerMessageId.AcdGroupMonitorData)]
    public class GroupMonitorData : PowerMessage
    {
        private readonly List<GroupMonitorItem> groupMonitorList;
        /// <summary>
        /// Local receipt time, set at the end of parsing; the constructor taking ready items leaves
        /// it at DateTime's default.
        /// </summary>
        private readonly DateTime dataTopicality;

        public GroupMonitorData(PowerHeader header, string data)
            : base(header)
        {
            var dataItems = new DataItems(data, 0, false);

            groupMonitorList = new List<GroupMonitorItem>();

            foreach (DataItems item in dataItems[0])
            {
                GroupMonitorItem groupMonitorItem = CreateGroupMonitorItem(item, false);
                if (groupMonitorItem == null)
                    continue;

                groupMonitorList.Add(groupMonitorItem);
            }

            foreach (DataItems item in dataItems[1])
            {
                GroupMonitorItem groupMonitorItem = CreateGroupMonitorItem(item, true);
                if (groupMonitorItem == null)
                    continue;

                groupMonitorList.Add(groupMonitorItem);
            }

            foreach (DataItems item in dataItems[2])
            {
                GroupMonitorItem groupMonitorItem = CreateGroupMonitorItem(item, false, true);
                // Only the additional-groups section drops rows with group id 0.
                if (groupMonitorItem == null || groupMonitorItem.GroupId == 0)
                    continue;

                groupMonitorList.Add(groupMonitorItem);
            }

            dataTopicality = DateTime.Now;
        }

        /// <summary>
        /// Takes already built items as they are; nothing is parsed and no topicality is set.
        /// </summary>
        public GroupMonitorData(IEnumerable<GroupMonitorItem> dummys)
            : base(PowerMessageId.AcdGroupMonitorData)
        {
            groupMonitorList = new List<GroupMonitorItem>();

            foreach (GroupMonitorItem item in dummys)
            {
                groupMonitorList.Add(item);
            }
        }

        /// <summary>
        /// A row is the group id at [0], nineteen statistics at [1][0] to [1][18] and the active
        /// colour at [2]. LongestWaiting arrives in seconds, e.g. 125 becomes 00:02:05. Only the
        /// warning pairs are guarded; a failure reading another field propagates out of the parsing
        /// constructor.
        /// </summary>
        private static GroupMonitorItem CreateGroupMonitorItem(DataItems dataItems, bool zGroup = false,
                                                               bool additionalGroup = false)
        {
            // Rows with fewer than two entries yield null, which every caller skips.
            if (dataItems.Count < 2)
                return null;

            int groupId = dataItems[0].GetInt();

            var item = new GroupMonitorItem(groupId)
                {
                    CurrentContactsCount = dataItems[1][0].GetInt(0),
                    QueueSlotsCount = CreateWarningValue(dataItems[1][1]),
                    TransferAttemptsCount = dataItems[1][2].GetInt(0),
                    InProcessCount = dataItems[1][3].GetInt(0),
                    LongestWaiting = new TimeSpan(0, 0, dataItems[1][4].GetInt(0)),
                    CurrentServiceLevelPercent = CreateWarningValue(dataItems[1][5]),
                    CurrentAvailablePercent = CreateWarningValue(dataItems[1][6]),
                    AgentsAvailableCount = CreateWarningValue(dataItems[1][7]),
                    AgentsWrapUpCount = dataItems[1][8].GetInt(0),
                    AgentsPauseCount = dataItems[1][9].GetInt(0),
                    AgentsReservedCount = dataItems[1][10].GetInt(0),
                    AgentsBusyCount = dataItems[1][11].GetInt(0),
                    AgentsLoggedInCount = dataItems[1][12].GetInt(0),
                    AverageHandlingTime = dataItems[1][13].GetInt(0),
                    AverageWrapUpDuration = dataItems[1][14].GetInt(0),
                    CurrentServiceLevelSinceDayBegin = CreateWarningValue(dataItems[1][15]),
                    CurrentAvailableSinceDayBegin = CreateWarningValue(dataItems[1][16]),
                    CallsSinceMidnight = dataItems[1][17].GetInt(0),
                    HandledCallsSinceMidnight = dataItems[1][18].GetInt(0),
                    IsAggregation = zGroup,
                    IsAdditionalGroup = additionalGroup,
                    GroupActiveColor = (WarningLightColor)dataItems[2].GetInt(0),
                };

            return item;
        }

        /// <summary>
        /// Position [0] is the value and [1] the colour; any exception is logged and replaced by
        /// value 0 with WarningLightColor.Invisible, so one malformed pair does not discard the
        /// message.
        /// </summary>
        private static WarningValue CreateWarningValue(DataItems dataItems)
        {
            try
            {
                return new WarningValue(dataItems[0].GetInt(0), (WarningLightColor)dataItems[1].GetInt(-1));
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);

                return new WarningValue(0, WarningLightColor.Invisible);
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public IList<GroupMonitorItem> GroupMonitorList
        {
            get { return groupMonitorList; }
        }

        internal DateTime DataTopicality
        {
            get
            {
                return dataTopicality;
            }
        }

        /// <summary>
        /// Filters into a new list on every read, so changes to the result do not affect
        /// GroupMonitorList.
        /// </summary>
        public List<GroupMonitorItem> GetAdditionalGroupMonitorItems
        {
            get
            {
                var items = new List<GroupMonitorItem>();
                foreach (GroupMonitorItem groupMonitorItem in groupMonitorList)
                {
                    if (groupMonitorItem.IsAdditionalGroup)
                        items.Add(groupMonitorItem);
                }
                return items;
            }
        }
    }
}
