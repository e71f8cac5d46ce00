using System;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// An agent's state reduced to one <see cref="SimplifiedAgentStateValues"/> for displays and
    /// supervisor views, together with the messaging state and the count of local telephony calls
    /// it was built from. AcdSimplifiedAgentState and DialerSimplifiedAgentState work out the value.
    /// </summary>
    public abstract class SimplifiedAgentState : IComparable<SimplifiedAgentState>
    {
        private readonly UmsStateValues umsStateValue;
        private readonly int tapiCallsCount;

        protected SimplifiedAgentState()
            : this(UmsStateValues.Idle, 0)
        {
        }

        protected SimplifiedAgentState(UmsStateValues umsStateValue, int tapiCallsCount)
        {
            this.umsStateValue = umsStateValue;
            this.tapiCallsCount = tapiCallsCount;
        }

        public UmsStateValues UmsStateValue
        {
            get { return umsStateValue; }
        }

        public int TapiCallsCount
        {
            get { return tapiCallsCount; }
        }

        public abstract SimplifiedAgentStateValues Value { get; }

        public abstract bool IsTalking { get; }

        public abstract bool IsOffline { get; }

        public abstract bool HasCall { get; }

        public abstract DateTime StatusTime { get; }

        public abstract BreakReason BreakReason { get; }

        /// <summary>
        /// Orders by simplified value, then messaging state, then local call count; any state
        /// comes after null.
        /// </summary>
        public int CompareTo(SimplifiedAgentState other)
        {
            if (other == null) return 1;
            int compareResult = Value.CompareTo(other.Value);
            if (compareResult == 0) compareResult = umsStateValue.CompareTo(other.umsStateValue);
            if (compareResult == 0) compareResult = tapiCallsCount.CompareTo(other.tapiCallsCount);
            return compareResult;
        }

        /// <summary>
        /// An agent free for the ACD may still be busy elsewhere: a call on the local telephony
        /// line shows as BusyLocalTapi, a message being worked on as BusyUms.
        /// </summary>
        protected static SimplifiedAgentStateValues ImproveUmsOrTapi(SimplifiedAgentStateValues value, UmsStateValues umsStateValue, int tapiCallsCount)
        {
            if (tapiCallsCount > 0) return SimplifiedAgentStateValues.BusyLocalTapi;
            if (umsStateValue == UmsStateValues.ProcessingUms) return SimplifiedAgentStateValues.BusyUms;
            return value;
        }
    }
}
