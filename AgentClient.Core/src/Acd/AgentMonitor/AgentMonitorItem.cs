/*
 * One monitored agent as the view shows it. Its identity comes from a config entry: id, name,
 * phone number, group ids at index 4 and user type at index 5, which defaults to 1. It starts with
 * a default offline state. The controller then overlays state messages through
 * HandleAgentMonitorItemState, which replaces the stored state and recomputes the simplified state
 * shown to the view.
 */
using System;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Class for monitoring items
    /// </summary>
    public class AgentMonitorItem : MonitorItem
    {
        private AgentMonitorItemState agentmonitorItemState;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataItems"></param>
        internal AgentMonitorItem(DataItems dataItems)
        {
            AgentId = dataItems[0].GetInt(0);

            agentmonitorItemState = new AgentMonitorItemState(AgentId);

            Name = dataItems[1].GetString(string.Empty);
            PhoneNumber = dataItems[2].GetString(string.Empty);
            GroupIds = dataItems[4].GetIntList();
            UserType = (UserType)dataItems[5].GetInt(1);
        }

        /// <summary>
        /// Update the monitoring items informations
        /// </summary>
        /// <param name="agentmonitorItemState"></param>
        /// <param name="groupName"></param>
        internal void HandleAgentMonitorItemState(AgentMonitorItemState agentmonitorItemState, string groupName)
        {
            // States that carry another agent id are logged and change nothing.
            if (AgentId == agentmonitorItemState.AgentId)
            {
                // A phone number change arrives only as a non-empty string; an empty one keeps the
                // current number.
                if (agentmonitorItemState.ChangedPhoneNumber.Length > 0)
                    PhoneNumber = agentmonitorItemState.ChangedPhoneNumber;

                this.agentmonitorItemState = agentmonitorItemState;
                AdditionalAgentInformation = agentmonitorItemState.AdditionalAgentInformation;
                NonChoiceGroup = agentmonitorItemState.NonChoiceGroup;
                CurrentGroupId = agentmonitorItemState.CurrentGroupId;
                // Combines the extended state, the UMS state, the TAPI call count and this item's
                // configured user type.
                SimplifiedState = new AcdSimplifiedAgentState(agentmonitorItemState.ExtendedState, agentmonitorItemState.UmsState,
                    agentmonitorItemState.TapiCallsCount, UserType);
                GroupName = groupName;
            }
            else
                Logger.Warn("MonitorItem (AgentId={0}) has ignored status (AgentId={1})", AgentId, agentmonitorItemState.AgentId);
        }

        internal ExtendedState ExtendedState => agentmonitorItemState.ExtendedState;

        /// <summary>
        /// Compares the state's Value, so this agrees with the default state given to agents
        /// missing from an init.
        /// </summary>
        internal bool IsOffline => ExtendedState.Value == ExtendedStateValues.IdleOffline;

        /// <summary>
        /// Delegates to the current state, so the duration restarts whenever a newer state replaces
        /// it.
        /// </summary>
        public override TimeSpan GetStatusDuration()
        {
            return agentmonitorItemState.GetExtStatusDuration();
        }

        /// <summary>
        /// The Agents name and id
        /// </summary>
        /// <returns>String with name and id</returns>
        public override string ToString()
        {
            return string.Format("MonitorItem {0} (Id={1}, PhoneNumber={2})", Name, AgentId, PhoneNumber);
        }
    }
}
