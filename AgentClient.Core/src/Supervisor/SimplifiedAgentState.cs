using System;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// The state of an agent reduced to one SimplifiedAgentStateValues value, as scoreboards and
    /// supervisor views show it; states order by that value.
    /// </summary>
    public abstract class SimplifiedAgentState : IComparable<SimplifiedAgentState>
    {
        private readonly UmsStateValues umsStateValue;
        private readonly int tapiCallsCount;

        /// <summary>
        /// A new state of an agent who is offline, with no messaging work and no calls.
        /// </summary>
        public static SimplifiedAgentState DefaultOffline
        {
            get { return new Acd.AcdSimplifiedAgentState(); }
        }

        protected SimplifiedAgentState()
            : this(UmsStateValues.Idle, 0)
        {
        }

        protected SimplifiedAgentState(UmsStateValues umsStateValue, int tapiCallsCount)
        {
            this.umsStateValue = umsStateValue;
            this.tapiCallsCount = tapiCallsCount;
        }

        public abstract SimplifiedAgentStateValues Value { get; }

        public abstract bool IsTalking { get; }

        public abstract bool IsOffline { get; }

        public abstract bool HasCall { get; }

        public abstract DateTime StatusTime { get; }

        public abstract BreakReason BreakReason { get; }

        public UmsStateValues UmsStateValue
        {
            get { return umsStateValue; }
        }

        public int TapiCallsCount
        {
            get { return tapiCallsCount; }
        }

        public int CompareTo(SimplifiedAgentState other)
        {
            return other == null ? 1 : Value.CompareTo(other.Value);
        }

        /// <summary>
        /// An available agent who works on a message counts as busy with messages, one with calls
        /// on the local TAPI line as busy on that line.
        /// </summary>
        protected static SimplifiedAgentStateValues ImproveUmsOrTapi(SimplifiedAgentStateValues value, UmsStateValues umsStateValue, int tapiCallsCount)
        {
            if (umsStateValue == UmsStateValues.ProcessingUms || umsStateValue == UmsStateValues.ReservedForMessage)
                return SimplifiedAgentStateValues.BusyUms;
            return tapiCallsCount > 0 ? SimplifiedAgentStateValues.BusyLocalTapi : value;
        }
    }
}
