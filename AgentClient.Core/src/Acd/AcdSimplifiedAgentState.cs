/*
 * Derives one simplified agent state from an extended state, a UMS value, a TAPI call count and a
 * user type. The value is computed once at construction by GetSimplifiedAgentState and kept in
 * readonly fields. Status time comes from the extended state's timestamp. Clone copies the
 * computed value and clones the extended state, and comparison falls back from the base comparison
 * to the extended value and then to the ISDN code.
 */
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.Acd
{
    public class AcdSimplifiedAgentState : SimplifiedAgentState
    {
        // Constructors ///////////////////////////////////////////////////////
        public AcdSimplifiedAgentState()
            : base(UmsStateValues.Idle, 0)
        {
            // The default instance represents an offline agent with an idle UMS state and zero
            // TAPI calls. Its status time stays at the default DateTime.
            extendedState = new IdleOffline();
            value = GetSimplifiedAgentState(extendedState.Value, UmsStateValue, TapiCallsCount, UserType.Agent);
        }

        public AcdSimplifiedAgentState(ExtendedState extendedState, UmsStateValues umsStateValue, int tapiCallsCount, UserType userType)
            : base(umsStateValue, tapiCallsCount)
        {
            this.extendedState = extendedState;
            // The status time is the moment the extended state was stamped, not the moment this
            // object was created.
            statusTime = extendedState.TimeStamp;
            value = GetSimplifiedAgentState(extendedState.Value, umsStateValue, tapiCallsCount, userType);
        }

        public AcdSimplifiedAgentState(ExtendedState extendedState, UmsStateValues umsStateValue, int tapiCallsCount, UserType userType, string isdnCode)
            : base(umsStateValue, tapiCallsCount)
        {
            this.extendedState = extendedState;
            statusTime = extendedState.TimeStamp;
            value = GetSimplifiedAgentState(extendedState.Value, umsStateValue, tapiCallsCount, userType);
            this.isdnCode = isdnCode;
        }

        /// <summary>
        /// The copy keeps the computed value instead of recomputing it, since the original user
        /// type is not stored. A null extended state stays null.
        /// </summary>
        private AcdSimplifiedAgentState(AcdSimplifiedAgentState state)
            : base(state.UmsStateValue, state.TapiCallsCount)
        {
            extendedState = state.extendedState == null ? null : state.extendedState.Clone() as ExtendedState;
            statusTime = state.statusTime;
            value = state.value;
            isdnCode = state.isdnCode;
        }

        /// <summary>
        /// Simplified state
        /// </summary>
        public override SimplifiedAgentStateValues Value
        {
            get { return value; }
        }

        public string IsdnCode
        {
            get { return isdnCode; }
        }

        /// <summary>
        /// is agent in live talk state
        /// </summary>
        public override bool IsTalking
        {
            get
            {
                // Six simplified values count as talking. These include the dialer and local TAPI
                // busy states as well as conferences.
                switch (Value)
                {
                    case SimplifiedAgentStateValues.Busy:
                    case SimplifiedAgentStateValues.BusyOtherGroup:
                    case SimplifiedAgentStateValues.OutboundCall:
                    case SimplifiedAgentStateValues.BusyLocalTapi:
                    case SimplifiedAgentStateValues.Conference:
                    case SimplifiedAgentStateValues.BusyDialer:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// ist agent in logout state
        /// </summary>
        public override bool IsOffline
        {
            // MinValue is what GetSimplifiedAgentState returns for IdleOffline. Together with
            // AutoLoggedOff it marks a logged-out agent.
            get { return (value == SimplifiedAgentStateValues.MinValue) || (value == SimplifiedAgentStateValues.AutoLoggedOff); }
        }

        public override bool HasCall
        {
            get { return extendedState.StrongSimplifiedState == StrongSimplifiedState.Call; }
        }

        public override System.DateTime StatusTime
        {
            get { return statusTime; }
        }

        #region <IComparable<SimplifiedAgentState>> Member

        /// <summary>
        /// Extended values are compared only when the base comparison ties. After that, differing
        /// ISDN codes return 1 whichever side is compared.
        /// </summary>
        public int CompareTo(AcdSimplifiedAgentState other)
        {
            int compareResult = base.CompareTo(other);

            if (0 == compareResult)
            {
                if (extendedState.Value > other.extendedState.Value) compareResult = 1;
                if (extendedState.Value < other.extendedState.Value) compareResult = -1;
            }

            if (0 == compareResult)
            {
                if (isdnCode != other.isdnCode) compareResult = 1;
            }

            return compareResult;
        }

        #endregion

        /// <summary>
        /// Simplified state, improved with umsstate and tapicallscount
        /// </summary>
        private static SimplifiedAgentStateValues GetSimplifiedAgentState(
            ExtendedStateValues stateValue, UmsStateValues umsUmsStateValue, int tapiCallsCount, UserType userType)
        {
            // Agents get a detailed mapping. Only the free variants are refined by
            // ImproveUmsOrTapi using the UMS value and TAPI call count; for example, FreeBusy
            // starts from AvailableBusyLastCall. Reserved, Calling and alerting states all become
            // ReservedAcd.
            if (userType == UserType.Agent)
            {
                switch (stateValue)
                {
                    case ExtendedStateValues.IdleOffline:
                        return SimplifiedAgentStateValues.MinValue;

                    case ExtendedStateValues.IdleForce:
                    case ExtendedStateValues.IdleTime:
                        return SimplifiedAgentStateValues.AutoLoggedOff;

                    case ExtendedStateValues.Pause:
                        return SimplifiedAgentStateValues.Pause;

                    case ExtendedStateValues.Free:
                    case ExtendedStateValues.FreeNoAnswer:
                        return ImproveUmsOrTapi(SimplifiedAgentStateValues.Available, umsUmsStateValue, tapiCallsCount);

                    case ExtendedStateValues.FreeBusy:
                        return ImproveUmsOrTapi(SimplifiedAgentStateValues.AvailableBusyLastCall, umsUmsStateValue, tapiCallsCount);

                    case ExtendedStateValues.FreeNoConnect:
                        return ImproveUmsOrTapi(SimplifiedAgentStateValues.AvailableNoConnect, umsUmsStateValue, tapiCallsCount);

                    case ExtendedStateValues.Reserved:
                    case ExtendedStateValues.Calling:
                    case ExtendedStateValues.Alerting:
                    case ExtendedStateValues.OutboundAgentAlerting:
                        return SimplifiedAgentStateValues.ReservedAcd;

                    case ExtendedStateValues.Whispering:
                    case ExtendedStateValues.Connected:
                    case ExtendedStateValues.Mute:
                    case ExtendedStateValues.OnHold:
                    case ExtendedStateValues.AgentCall:
                    case ExtendedStateValues.ExternBusy:
                        return SimplifiedAgentStateValues.Busy;

                    case ExtendedStateValues.WrapUp:
                    case ExtendedStateValues.CallReasonsPhoneInput:
                    case ExtendedStateValues.WrapUpForcedCallReason:
                    case ExtendedStateValues.WrapUpEndForcedCallReason:
                        return SimplifiedAgentStateValues.WrapUp;

                    case ExtendedStateValues.Conference:
                        return SimplifiedAgentStateValues.Conference;

                    case ExtendedStateValues.OutboundAgentConnected:
                    case ExtendedStateValues.OutboundConnected:
                    case ExtendedStateValues.OutboundNoConnectBusy:
                    case ExtendedStateValues.OutboundNoConnectBlacklist:
                    case ExtendedStateValues.OutboundNoConnectOther:
                    case ExtendedStateValues.OutboundNoConnectInvalidNumber:
                    case ExtendedStateValues.OutboundNoConnectNoAnswer:
                    case ExtendedStateValues.OutboundNoConnectNoPermission:
                        return SimplifiedAgentStateValues.OutboundCall;

                    case ExtendedStateValues.Blending:
                        return SimplifiedAgentStateValues.BusyDialer;


                    // Unlisted extended values fall back to Available without the UMS or TAPI
                    // refinement.
                    default:
                        return SimplifiedAgentStateValues.Available;
                }
            }
            else if (userType == UserType.Collective)
            {
                // Collective users only distinguish offline, auto-logged-off and pause. Every
                // other extended value becomes Collective.
                switch (stateValue)
                {
                    case ExtendedStateValues.IdleOffline:
                        return SimplifiedAgentStateValues.MinValue;

                    case ExtendedStateValues.IdleForce:
                    case ExtendedStateValues.IdleTime:
                        return SimplifiedAgentStateValues.AutoLoggedOff;

                    case ExtendedStateValues.Pause:
                        return SimplifiedAgentStateValues.Pause;

                    default:
                        return SimplifiedAgentStateValues.Collective;
                }
            }
            else
            {
                // Any other user type is reported as Available, whatever the inputs.
                return SimplifiedAgentStateValues.Available;
            }
        }

        /// <summary>
        /// get extended state
        /// </summary>
        public ExtendedStateValues ExtendedStateValue
        {
            get { return extendedState.Value; }
        }

        /// <summary>
        /// Break reason
        /// </summary>
        public override BreakReason BreakReason
        {
            get
            {
                // A break reason exists only when the extended state is a Pause instance.
                // Otherwise the result is null.
                Pause pause = extendedState as Pause;
                return null == pause ? null : pause.BreakReason;
            }
        }

        /// <summary>
        /// clone object
        /// </summary>
        public AcdSimplifiedAgentState Clone()
        {
            return new AcdSimplifiedAgentState(this);
        }

        // Member /////////////////////////////////////////////////////////////
        private readonly ExtendedState extendedState;
        private readonly SimplifiedAgentStateValues value;
        private readonly System.DateTime statusTime;
        /// <summary>
        /// Stays empty unless it is set by the five-argument constructor or copied by Clone.
        /// </summary>
        private readonly string isdnCode = string.Empty;

    }
}
