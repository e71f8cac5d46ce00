/*
 * Models one agent state snapshot of the ChangeState message kind, with three ways to build it:
 * parsing a server data string, supplying the values locally, or taking the offline default.
 * Parsing reads items by position. Items 0 to 6 are plain values. Items 7 and 8 each hold a state
 * at their first position and a time at their second. Every read is passed 0 or DateTime.MinValue
 * as its fallback. The properties only return the stored fields.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.AgentStates
{
    /// <summary>
    /// Tags the class with the same ChangeState message id that the private and local constructors
    /// pass to the base.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.ChangeState)]
    public class ChangeState : PowerMessage
    {
        private readonly AgentStateValue value;
        private readonly ToGoState toGoState;
        private readonly int errorDuration;
        private readonly int toGoId;
        private readonly int agentFsm;
        private readonly int customerFsm;
        private readonly DateTime lastUpdate;
        private readonly DateTime status_Time;
        private readonly DateTime umsStateTime;
        private UmsStateValues umsState;
        private AcdStates state;

        /// <summary>
        /// Builds a new instance on every access, so callers never share one default object.
        /// </summary>
        public static ChangeState DefaultOffline
        {
            get { return new ChangeState(); }
        }

        /// <summary>
        /// Sets every field explicitly, including state to AgentIdle, which the public local
        /// constructors leave at the enum's zero value.
        /// </summary>
        private ChangeState()
            : base(PowerMessageId.ChangeState)
        {
            value = AgentStateValue.Offline;
            toGoState = ToGoState.Closed;
            errorDuration = 0;
            toGoId = 0;
            agentFsm = 0;
            customerFsm = 0;
            lastUpdate = DateTime.MinValue;
            state = AcdStates.AgentIdle;
            status_Time = DateTime.MinValue;
            umsState = UmsStateValues.Idle;
            umsStateTime = DateTime.MinValue;
        }

        public ChangeState(PowerHeader header, string data)
            : base(header)
        {
            // A parse failure is logged and not rethrown, so a malformed message still yields an
            // object. Fields read before the throw keep their parsed values, and the rest stay at
            // their type defaults (0, the enum's zero value, DateTime.MinValue).
            try
            {
                var dataItems = new DataItems(data, 0, false);
                value = (AgentStateValue)dataItems[0].GetInt(0);
                toGoState = (ToGoState)dataItems[1].GetInt(0);
                errorDuration = dataItems[2].GetInt(0);
                toGoId = dataItems[3].GetInt(0);
                agentFsm = dataItems[4].GetInt(0);
                customerFsm = dataItems[5].GetInt(0);
                lastUpdate = dataItems[6].GetDateTime(DateTime.MinValue);

                state = (AcdStates)dataItems[7].GetInt(0);
                status_Time = dataItems[7][1].GetDateTime(DateTime.MinValue);
                umsState = (UmsStateValues)dataItems[8].GetInt(0);
                umsStateTime = dataItems[8][1].GetDateTime(DateTime.MinValue);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Leaves lastUpdate, state, status_Time, umsState and umsStateTime at their defaults, so
        /// StatusTime and friends read DateTime.MinValue.
        /// </summary>
        public ChangeState(AgentStateValue stateValue, ToGoState toGoState, int errorDuration, int toGoId, int agentFsm, int customerFsm)
            : base(PowerMessageId.ChangeState)
        {
            value = stateValue;
            this.toGoState = toGoState;
            this.errorDuration = errorDuration;
            this.toGoId = toGoId;
            this.agentFsm = agentFsm;
            this.customerFsm = customerFsm;
        }

        public ChangeState(AgentStateValue stateValue, ToGoState toGoState, int errorDuration, int toGoId, int agentFsm, int customerFsm, DateTime stateTime)
            : base(PowerMessageId.ChangeState)
        {
            value = stateValue;
            this.toGoState = toGoState;
            this.errorDuration = errorDuration;
            this.toGoId = toGoId;
            this.agentFsm = agentFsm;
            this.customerFsm = customerFsm;
            // Stores stateTime in the inherited receivedTime rather than in any of this class's
            // time fields, so LastUpdate, StatusTime and UmsStateTime stay at DateTime.MinValue.
            receivedTime = stateTime;
        }

        public override string ToString()
        {
            // A negative toGoId drops ToGoState and ErrorDuration from the text. DefaultOffline
            // has toGoId 0, which is not negative, so it prints "Offline, ToGoState=Closed,
            // ErrorDuration=0 s, AgentFSM=0, CustomerFSM=0".
            return toGoId < 0
                       ? string.Format("{0}, AgentFSM={1}, CustomerFSM={2}", value.ToString("G"), agentFsm, customerFsm)
                       : string.Format("{0}, ToGoState={1}, ErrorDuration={2} s, AgentFSM={3}, CustomerFSM={4}",
                                       value.ToString("G"), toGoState.ToString("G"), errorDuration, agentFsm, customerFsm);
        }

        public AgentStateValue Value
        {
            get { return value; }
        }

        public ToGoState ToGoState
        {
            get { return toGoState; }
        }

        public int ErrorDuration
        {
            get { return errorDuration; }
        }

        public int ToGoId
        {
            get { return toGoId; }
        }

        public int AgentFsm
        {
            get { return agentFsm; }
        }

        public int CustomerFsm
        {
            get { return customerFsm; }
        }

        public DateTime LastUpdate
        {
            get { return lastUpdate; }
        }

        public DateTime StatusTime
        {
            get { return status_Time; }
        }

        public DateTime UmsStateTime
        {
            get { return umsStateTime; }
        }

        public UmsStateValues UmsState
        {
            get
            {
                return umsState;
            }
        }


        public AcdStates State
        {
            get
            {
                return state;
            }
        }
    }
}
