/*
 * Represents one agent as shown in the monitor, with id, name, phone number, group and simplified
 * state, and exposes it as a calling target and custody item. Instances come from a
 * ConnectedClientItem or from subclasses through the protected constructor and setters. Several
 * values are derived from the state: the group name appears only while the agent is handling work,
 * HasCall excludes collective users, and the status duration runs from the state's time. Equality
 * and hashing use only the agent id.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.RemoteAgent;
using System;
using System.Collections.Generic;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentMonitor
{
    public class MonitorItem : ICallingTarget, ICustodyItem, IEquatable<MonitorItem>
    {
        private int agentId;
        private string name;
        private string phoneNumber;
        private string groupName = string.Empty;
        private SimplifiedAgentState simplifiedState;

        /// <summary>
        /// Subclasses start from the default offline state and fill in the remaining values through
        /// the protected setters.
        /// </summary>
        protected MonitorItem()
        {
            simplifiedState = SimplifiedAgentState.DefaultOffline;
        }

        /// <summary>
        /// UserType and NonChoiceGroup are not set here, so UserType keeps its enum default and
        /// NonChoiceGroup stays null.
        /// </summary>
        public MonitorItem(ConnectedClientItem connectedClientItem)
        {
            agentId = connectedClientItem.AgentId;
            simplifiedState = connectedClientItem.SimplifiedState;
            CurrentGroupId = connectedClientItem.CurrentGroupId;
            GroupIds = connectedClientItem.GroupIds;
            phoneNumber = connectedClientItem.PhoneNumber;
            name = connectedClientItem.Name;
            AdditionalAgentInformation = string.Empty;
        }
        public int CurrentGroupId
        {
            get;
            protected set;
        }

        public string GroupName
        {
            get
            {
                return GetGroupName();
            }

            protected set
            {
                groupName = value;
            }
        }

        /// <summary>
        /// The stored group name is returned only for busy, conference, outbound-call and wrap-up
        /// states; for any other state, such as offline, the result is empty even if a name was
        /// set.
        /// </summary>
        public string GetGroupName()
        {
            if (SimplifiedState.Value == SimplifiedAgentStateValues.Busy ||
                SimplifiedState.Value == SimplifiedAgentStateValues.BusyLocalTapi ||
                SimplifiedState.Value == SimplifiedAgentStateValues.BusyOtherGroup ||
                SimplifiedState.Value == SimplifiedAgentStateValues.BusyOtherGroup ||
                SimplifiedState.Value == SimplifiedAgentStateValues.BusyUms ||
                SimplifiedState.Value == SimplifiedAgentStateValues.BusyUmsOtherGroup ||
                SimplifiedState.Value == SimplifiedAgentStateValues.Conference ||
                SimplifiedState.Value == SimplifiedAgentStateValues.OutboundCall ||
                SimplifiedState.Value == SimplifiedAgentStateValues.WrapUp)
            {
                return groupName;
            }
            return string.Empty;
        }

        public IList<int> GroupIds
        {
            get;
            protected set;
        }

        public string PhoneNumber
        {
            get
            {
                // A number containing '@' is treated as not dialable: for x@y the split yields two
                // parts and the getter returns an empty string. The field must be non-null when
                // this is read, since Split is called on it.
                if (phoneNumber.Split('@').Length > 1)
                    return string.Empty;

                return phoneNumber;
            }
            protected set
            {
                phoneNumber = value;
            }
        }

        public string AdditionalAgentInformation
        {
            get;
            protected set;
        }

        public string Name
        {
            get
            {
                return name;
            }
            protected set
            {
                name = value;
            }
        }

        public int AgentId
        {
            get
            {
                return agentId;
            }
            protected set
            {
                agentId = value;
            }
        }

        public UserType UserType
        {
            get;
            protected set;
        }

        public SimplifiedAgentState SimplifiedState
        {
            get
            {
                return simplifiedState;
            }
            protected set
            {
                simplifiedState = value;
            }
        }

        public virtual TimeSpan GetStatusDuration()
        {
            // The duration is computed on every call from the state's StatusTime to the local
            // DateTime.Now; it is not stored.
            return DateTime.Now.Subtract(SimplifiedState.StatusTime);
        }

        [AgentClient.Core.Annotations.UsedImplicitly] 
        public DateTime StatusTime
        {
            get
            {
                return SimplifiedState.StatusTime;
            }
        }

        public bool HasCall
        {
            get
            {
                // A collective user never reports a call, whatever its state says.
                return simplifiedState.HasCall && UserType != UserType.Collective;
            }
        }

        public AcdTargetType TargetType
        {
            get
            {
                return Enums.AcdTargetType.Agent;
            }
        }

        /// <summary>
        /// Address is the agent id as text, while DialableAddress is the filtered phone number and
        /// is empty when that number contains '@'.
        /// </summary>
        public string Address
        {
            get
            {
                return AgentId.ToString();
            }
        }

        public string DialableAddress
        {
            get
            {
                return PhoneNumber;
            }
        }

        public int ItemId
        {
            get
            {
                return AgentId;
            }
        }

        public IList<int> NonChoiceGroup
        {
            get;
            internal set;
        }

        /// <summary>
        /// Two items are equal when their agent ids match, regardless of name, number or state,
        /// which agrees with GetHashCode returning the agent id.
        /// </summary>
        public bool Equals(MonitorItem other)
        {
            if (other == null)
                return false;

            return other.AgentId == agentId;
        }

        public override int GetHashCode()
        {
            return AgentId;
        }

        public override string ToString()
        {
            // The raw phoneNumber field is printed, so a value containing '@' shows here even
            // though PhoneNumber hides it.
            return string.Format("MonitorItem {0} {1}", name, phoneNumber);
        }
    }
}
