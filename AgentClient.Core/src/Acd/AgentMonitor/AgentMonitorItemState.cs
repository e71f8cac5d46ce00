/*
 * Holds one agent's state as reported in a monitor message, or a default offline state. The
 * parsing constructor reads fields by position: id, extended state code and time, UMS state and
 * time, TAPI call count, current group, changed phone number, break reason text, optional
 * additional information at index 9, and non-choice groups at index 11. All values are set once in
 * the constructor. Only NonChoiceGroup has a private setter.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Class for informations for monitoring items
    /// </summary>
    public class AgentMonitorItemState
    {
        private readonly DurationCalculator durationCalculator;

        private readonly int id;
        private readonly ExtendedState extendedState;
        private readonly DateTime extStatusTime;
        private readonly UmsStateValues umsState;
        private readonly DateTime umsStatusTime;
        private readonly int tapiCallsCount;
        private readonly int currentGroupId;
        private readonly string changedPhoneNumber;
        private readonly string breakReasonDescription;
        private readonly string additionalAgentInformation;

        /// <summary>
        /// Builds the state given to agents with no reported data: IdleOffline at the local time,
        /// no calls, group 0 and empty strings. durationCalculator and NonChoiceGroup stay null, so
        /// durations use the local clock.
        /// </summary>
        public AgentMonitorItemState(int agentId)
        {
            id = agentId;
            extendedState = new IdleOffline();
            extStatusTime = DateTime.Now;
            umsState = UmsStateValues.Idle;
            umsStatusTime = extStatusTime;
            tapiCallsCount = 0;
            currentGroupId = 0;
            changedPhoneNumber = String.Empty;
            breakReasonDescription = String.Empty;
            additionalAgentInformation = String.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="items"></param>
        /// <param name="durationCalculator"></param>
        public AgentMonitorItemState(DataItems items, DurationCalculator durationCalculator)
        {
            id = items[0].GetInt();
            extStatusTime = items[2].GetDateTime();
            extendedState = ExtendedStateFactory.Create(items[1].GetInt());
            // Stamps the created state with the reported status time, so its own timestamp matches
            // extStatusTime.
            extendedState.ChangeTimeStamp(extStatusTime);
            umsState = (UmsStateValues)items[3].GetInt();
            umsStatusTime = items[4].GetDateTime();
            tapiCallsCount = items[5].GetInt();
            currentGroupId = items[6].GetInt();
            changedPhoneNumber = items[7].GetString();
            breakReasonDescription = items[8].GetString(string.Empty);
            // When the entry ends before index 9, additionalAgentInformation stays null rather
            // than empty.
            if (items.Ubound >= 9) additionalAgentInformation = items[9].GetString(string.Empty);

            // A pause state gets a placeholder break reason built only from the description text
            // in field 8.
            if (extendedState.Value == ExtendedStateValues.Pause)
            {
                var pause = extendedState as Pause;
                if (pause != null)
                    pause.BreakReason = BreakReason.CreateDummyBreakReason(breakReasonDescription);
            }

            this.durationCalculator = durationCalculator;

            NonChoiceGroup = items[11].GetIntList();
        }

        /// <summary>
        /// The AgentId
        /// </summary>
        public int AgentId => id;

        public ExtendedState ExtendedState => extendedState;

        public DateTime ExtStatusTime => extStatusTime;

        /// <summary>
        /// Example with a calculator: the message topicality is 10:00:00, the status time is
        /// 09:58:00 and 30 s of local ticks have passed, so the result is 10:00:30 − 09:58:00 =
        /// 2:30. Without a calculator it is the local time minus the status time.
        /// </summary>
        public TimeSpan GetExtStatusDuration()
        {
            return durationCalculator != null
                ? durationCalculator.GetDurationTimeSpan(extStatusTime)
                : DateTime.Now.Subtract(extStatusTime);
        }

        public UmsStateValues UmsState => umsState;

        public DateTime UmsStatusTime => umsStatusTime;

        public int TapiCallsCount => tapiCallsCount;

        public int CurrentGroupId => currentGroupId;

        public string ChangedPhoneNumber => changedPhoneNumber;


        /// <summary>
        /// Break reason description if something other than a break reason description is set in frontend
        /// </summary>
        public string BreakReasonDescription => breakReasonDescription;

        public string AdditionalAgentInformation => additionalAgentInformation;

        public IList<int> NonChoiceGroup { get; private set; }
    }
}
