/*
 * Holds one row of the group monitor: a group's counters and warning values, plus the flags that
 * decide which category it is shown under. Counts are written through public setters with private
 * getters and read back in two forms: Display strings, which show Captions.StrichStrich for
 * negative values, and SortValue numbers, which turn negative integer counts into 0. The
 * three-argument constructor builds a placeholder row with every count at -1, the one-argument one
 * is filled by GroupMonitorData's object initializer, and UpdateData copies a newer row into an
 * existing object in place.
 */
using System;
using System.Globalization;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Acd.GroupMonitor
{
    public class GroupMonitorItem : IEquatable<GroupMonitorItem>, IDisposable
    {
        private int groupId;
        private TimeSpan longestWaiting;
        private WarningLightColor groupActiveColor;
        private string groupName;
        /// <summary>
        /// Integer counts use -1 for no data; the Display getters test for any value below zero.
        /// </summary>
        private int currentContactsCount;
        /// <summary>
        /// WarningValue fields pair a number with a warning light colour, as built by
        /// CreateWarningValue in GroupMonitorData.
        /// </summary>
        private WarningValue queueSlotsCount;
        private int transferAttemptsCount;
        private int inProcessCount;
        private WarningValue currentServiceLevelPercent;
        private WarningValue currentAvailablePercent;
        private WarningValue agentsAvailableCount;
        private int agentsWrapUpCount;
        private int agentsPauseCount;
        private int agentsReservedCount;
        private int agentsBusyCount;
        private int agentsLoggedInCount;
        private int averageHandlingTime;
        private int averageWrapUpDuration;
        private bool isAggregation;
        private WarningValue currentServiceLevelSinceDayBegin;
        private WarningValue currentAvailableSinceDayBegin;
        private bool isAdditionalGroup;
        /// <summary>
        /// Written only through Blocked and read only by GroupActive when the colour is Off;
        /// UpdateData does not copy it, so it survives updates.
        /// </summary>
        private bool blocked;

        /// <summary>
        /// Leaves every count at 0 and every WarningValue field null; the WarningValue getters and
        /// sort values need those fields set afterwards, as GroupMonitorData does in its
        /// initializer.
        /// </summary>
        internal GroupMonitorItem(int groupId)
        {
            this.groupId = groupId;
        }

        /// <summary>
        /// Builds a row with no data yet, e.g. contacts at -1 shows Captions.StrichStrich and sorts
        /// as 0.
        /// </summary>
        internal GroupMonitorItem(int groupId, string groupName, bool aggregation)
        {
            this.groupId = groupId;
            this.groupName = groupName;
            // A single instance, value -1 and colour Off, is shared by all six warning fields.
            var always = new WarningValue(-1, WarningLightColor.Off);

            currentContactsCount = -1;
            queueSlotsCount = always;
            transferAttemptsCount = -1;
            inProcessCount = -1;
            // A zero duration shows as 00:00:00; this field has no placeholder form.
            longestWaiting = new TimeSpan();
            currentServiceLevelPercent = always;
            currentAvailablePercent = always;
            currentServiceLevelSinceDayBegin = always;
            currentAvailableSinceDayBegin = always;
            agentsAvailableCount = always;
            agentsWrapUpCount = -1;
            agentsPauseCount = -1;
            agentsReservedCount = -1;
            agentsBusyCount = -1;
            agentsLoggedInCount = -1;
            averageHandlingTime = -1;
            averageWrapUpDuration = -1;

            isAggregation = aggregation;
        }

        public int GroupId
        {
            get { return groupId; }
        }

        /// <summary>
        /// GroupMonitorData does not set a name, so it stays null until a caller assigns one.
        /// </summary>
        [UsedImplicitly]
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        /// <summary>
        /// The private getter keeps outside code on the Display and SortValue forms; UpdateData can
        /// still read it from another instance because private access is per class.
        /// </summary>
        public int CurrentContactsCount
        {
            private get
            {
                return currentContactsCount;
            }
            set
            {
                currentContactsCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayCurrentContactsCount
        {
            get
            {
                // Negative means no data, e.g. -1 gives Captions.StrichStrich and 12 gives "12",
                // formatted with the invariant culture.
                return currentContactsCount < 0 ? Captions.StrichStrich : currentContactsCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayCurrentContactsCountSortValue
        {
            get
            {
                // Negatives sort as 0, so placeholder rows sit with rows that report zero.
                return currentContactsCount < 0 ? 0 : currentContactsCount;
            }
        }

        [UsedImplicitly]
        public WarningValue QueueSlotsCount
        {
            get
            {
                return queueSlotsCount;
            }
            set
            {
                queueSlotsCount = value;
            }
        }

        [UsedImplicitly]
        public int QueueSlotsCountSortValue
        {
            get
            {
                // Unlike the integer counts, the raw value is returned, so a placeholder -1 sorts
                // below 0; the field must be set and not yet disposed, or the read fails on null.
                // The same holds for the other WarningValue sort values.
                return queueSlotsCount.Value;
            }
        }

        public int TransferAttemptsCount
        {
            private get
            {
                return transferAttemptsCount;
            }
            set
            {
                transferAttemptsCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayTransferAttemptsCount
        {
            get
            {
                // Same placeholder rule as the other Display counts.
                return transferAttemptsCount < 0 ? Captions.StrichStrich : transferAttemptsCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        public int InProcessCount
        {
            private get
            {
                return inProcessCount;
            }
            set
            {
                inProcessCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayInProcessCount
        {
            get
            {
                return inProcessCount < 0 ? Captions.StrichStrich : inProcessCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayInProcessCountSortValue
        {
            get
            {
                return inProcessCount < 0 ? 0 : inProcessCount;
            }
        }

        /// <summary>
        /// Settable only inside the assembly and read back only through the string and tick forms
        /// below.
        /// </summary>
        internal TimeSpan LongestWaiting
        {
            private get
            {
                return longestWaiting;
            }
            set
            {
                longestWaiting = value;
            }
        }

        [UsedImplicitly]
        public string LongestWaitingString
        {
            get
            {
                // Uses TimeSpan's default format, e.g. 125 seconds gives 00:02:05 and 26 hours
                // gives 1.02:00:00.
                return longestWaiting.ToString();
            }
        }

        [UsedImplicitly]
        public long LongestWaitingSortValue
        {
            get
            {
                // Ticks give a true numeric order; the strings would not, since "1.02:00:00" sorts
                // before "23:00:00" as text.
                return longestWaiting.Ticks;
            }
        }

        [UsedImplicitly]
        public WarningValue CurrentServiceLevelPercent
        {
            get
            {
                return currentServiceLevelPercent;
            }
            set
            {
                currentServiceLevelPercent = value;
            }
        }

        [UsedImplicitly]
        public int CurrentServiceLevelPercentSortValue
        {
            get
            {
                return currentServiceLevelPercent.Value;
            }
        }

        [UsedImplicitly]
        public WarningValue CurrentAvailablePercent
        {
            get
            {
                return currentAvailablePercent;
            }
            set
            {
                currentAvailablePercent = value;
            }
        }

        [UsedImplicitly]
        public int CurrentAvailablePercentSortValue
        {
            get
            {
                return currentAvailablePercent.Value;
            }
        }

        [UsedImplicitly]
        public WarningValue AgentsAvailableCount
        {
            get
            {
                return agentsAvailableCount;
            }
            set
            {
                agentsAvailableCount = value;
            }
        }

        [UsedImplicitly]
        public int AgentsAvailableCountSortValue
        {
            get
            {
                return agentsAvailableCount.Value;
            }
        }

        public int AgentsWrapUpCount
        {
            private get
            {
                return agentsWrapUpCount;
            }
            set
            {
                agentsWrapUpCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAgentsWrapUpCount
        {
            get
            {
                return agentsWrapUpCount < 0 ? Captions.StrichStrich : agentsWrapUpCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAgentsWrapUpCountSortValue
        {
            get
            {
                return agentsWrapUpCount < 0 ? 0 : agentsWrapUpCount;
            }
        }

        public int AgentsPauseCount
        {
            private get
            {
                return agentsPauseCount;
            }
            set
            {
                agentsPauseCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAgentsPauseCount
        {
            get
            {
                return agentsPauseCount < 0 ? Captions.StrichStrich : agentsPauseCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAgentsPauseCountSortValue
        {
            get
            {
                return agentsPauseCount < 0 ? 0 : agentsPauseCount;
            }
        }

        public int AgentsReservedCount
        {
            private get
            {
                return agentsReservedCount;
            }
            set
            {
                agentsReservedCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAgentsReservedCount
        {
            get
            {
                return agentsReservedCount < 0 ? Captions.StrichStrich : agentsReservedCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAgentsReservedCountSortValue
        {
            get
            {
                return agentsReservedCount < 0 ? 0 : agentsReservedCount;
            }
        }

        public int AgentsBusyCount
        {
            private get
            {
                return agentsBusyCount;
            }
            set
            {
                agentsBusyCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAgentsBusyCount
        {
            get
            {
                return agentsBusyCount < 0 ? Captions.StrichStrich : agentsBusyCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAgentsBusyCountSortValue
        {
            get
            {
                return agentsBusyCount < 0 ? 0 : agentsBusyCount;
            }
        }

        public int AgentsLoggedInCount
        {
            private get
            {
                return agentsLoggedInCount;
            }
            set
            {
                agentsLoggedInCount = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAgentsLoggedInCount
        {
            get
            {
                return agentsLoggedInCount < 0 ? Captions.StrichStrich : agentsLoggedInCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAgentsLoggedInCountSortValue
        {
            get
            {
                return agentsLoggedInCount < 0 ? 0 : agentsLoggedInCount;
            }
        }

        public int AverageHandlingTime
        {
            private get
            {
                return averageHandlingTime;
            }
            set
            {
                averageHandlingTime = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAverageHandlingTime
        {
            get
            {
                return averageHandlingTime < 0 ? Captions.StrichStrich : averageHandlingTime.ToString(CultureInfo.InvariantCulture);
            }
        }

        [UsedImplicitly]
        public int DisplayAverageHandlingTimeSortValue
        {
            get
            {
                return averageHandlingTime < 0 ? 0 : averageHandlingTime;
            }
        }

        public int AverageWrapUpDuration
        {
            private get
            {
                return averageWrapUpDuration;
            }
            set
            {
                averageWrapUpDuration = value;
            }
        }

        [UsedImplicitly]
        public string DisplayAverageWrapUpDuration
        {
            get
            {
                return averageWrapUpDuration < 0 ? Captions.StrichStrich : averageWrapUpDuration.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Set from the section a parsed row came from, only within the assembly; it is part of
        /// equality together with GroupId.
        /// </summary>
        public bool IsAggregation
        {
            get { return isAggregation; }
            internal set { isAggregation = value; }
        }

        [UsedImplicitly]
        public WarningValue CurrentServiceLevelSinceDayBegin
        {
            get
            {
                return currentServiceLevelSinceDayBegin;
            }
            set
            {
                currentServiceLevelSinceDayBegin = value;
            }
        }

        [UsedImplicitly]
        public WarningValue CurrentAvailableSinceDayBegin
        {
            get
            {
                return currentAvailableSinceDayBegin;
            }
            set
            {
                currentAvailableSinceDayBegin = value;
            }
        }

        [UsedImplicitly]
        public int CurrentAvailableSinceDayBeginSortValue
        {
            get
            {
                return currentAvailableSinceDayBegin.Value;
            }
        }

        /// <summary>
        /// Parsed from the row's last entry; read only by GroupActive and UpdateData.
        /// </summary>
        public WarningLightColor GroupActiveColor
        {
            private get
            {
                return groupActiveColor;
            }
            set
            {
                groupActiveColor = value;
            }
        }

        /// <summary>
        /// Checks run in fixed order: aggregation, then additional group, then colour, and only
        /// then the blocked flag. For example, a plain row with colour Off and Blocked set to true
        /// is shown as Captions.Inaktive_Gruppen.
        /// </summary>
        [UsedImplicitly]
        public string GroupActive
        {
            get
            {
                if (IsAggregation)
                    return Captions.Z_Gruppen;
                if (IsAdditionalGroup)
                    return Captions.Zusätzliche_Gruppen;

                if (GroupActiveColor != WarningLightColor.Off)
                {
                    // Red means inactive; any other colour that is not Off means active.
                    return GroupActiveColor == WarningLightColor.Red ? Captions.Inaktive_Gruppen : Captions.Aktive_Gruppen;
                }

                return blocked ? Captions.Inaktive_Gruppen : Captions.Aktive_Gruppen;
            }
        }

        public bool Blocked
        {
            set { blocked = value; }
        }

        /// <summary>
        /// No placeholder: the three-argument constructor leaves both at 0.
        /// </summary>
        public int CallsSinceMidnight { get; set; }
        public int HandledCallsSinceMidnight { get; set; }

        public bool IsAdditionalGroup
        {
            get { return isAdditionalGroup; }
            // Setting it makes GroupActive report Captions.Zusätzliche_Gruppen unless the row is
            // also an aggregation.
            internal set { isAdditionalGroup = value; }
        }

        #region Equality members

        /// <summary>
        /// Two rows match when they share group id and aggregation flag, so a group and an
        /// aggregation row with the same id stay distinct; counts and name play no part.
        /// </summary>
        public bool Equals(GroupMonitorItem other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.GroupId == GroupId && other.IsAggregation == IsAggregation;
        }

        #endregion
        /// <summary>
        /// Only the six WarningValue references are cleared; afterwards their getters return null
        /// and the matching sort values cannot be read.
        /// </summary>
        public void Dispose()
        {
            agentsAvailableCount = null;
            currentAvailableSinceDayBegin = null;
            queueSlotsCount = null;
            currentServiceLevelPercent = null;
            currentAvailablePercent = null;
            currentServiceLevelSinceDayBegin = null;
        }

        /// <summary>
        /// Copies every value from the newer row into this object, so holders of this instance see
        /// the new data. WarningValue fields take the source's instances, not copies. The name is
        /// copied too, so a source without one, such as a row parsed by GroupMonitorData, leaves
        /// this row with a null name; the blocked flag is kept.
        /// </summary>
        internal void UpdateData(GroupMonitorItem item)
        {
            groupId = item.GroupId;
            groupName = item.GroupName;
            currentContactsCount = item.CurrentContactsCount;
            queueSlotsCount = item.QueueSlotsCount;
            transferAttemptsCount = item.TransferAttemptsCount;
            inProcessCount = item.InProcessCount;
            longestWaiting = item.LongestWaiting;
            currentServiceLevelPercent = item.CurrentServiceLevelPercent;
            currentAvailablePercent = item.CurrentAvailablePercent;
            currentServiceLevelSinceDayBegin = item.CurrentServiceLevelSinceDayBegin;
            currentAvailableSinceDayBegin = item.CurrentAvailableSinceDayBegin;
            agentsAvailableCount = item.AgentsAvailableCount;
            agentsWrapUpCount = item.AgentsWrapUpCount;
            agentsPauseCount = item.AgentsPauseCount;
            agentsReservedCount = item.AgentsReservedCount;
            agentsBusyCount = item.AgentsBusyCount;
            agentsLoggedInCount = item.AgentsLoggedInCount;
            averageHandlingTime = item.AverageHandlingTime;
            averageWrapUpDuration = item.AverageWrapUpDuration;
            isAggregation = item.IsAggregation;
            isAdditionalGroup = item.IsAdditionalGroup;
            groupActiveColor = item.GroupActiveColor;
            HandledCallsSinceMidnight = item.HandledCallsSinceMidnight;
            CallsSinceMidnight = item.CallsSinceMidnight;
        }
    }
}
