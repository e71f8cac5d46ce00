using System;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.Dialer
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Status für die Dialer Oberfläche
    /// </summary>
    public class DialerSimplifiedAgentState : SimplifiedAgentState
    {
        /// <summary>
        /// Privates Feld für die Value-Eigenschaft
        /// </summary>
        private readonly SimplifiedAgentStateValues value;

        /// <summary>
        /// Privates Feld für die StateValue-Eigenschaft
        /// </summary>
        private readonly AgentStateValue stateValue;

        /// <summary>
        /// Privates Feld für die UserType-Eigenschaft
        /// </summary>
        private readonly UserType userType;

        /// <summary>
        /// Privates Feld für die StatusTime-Eigenschaft
        /// </summary>
        private readonly DateTime statusTime;


        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DialerSimplifiedAgentState"/> Klasse.
        /// </summary>
        /// <param name="stateValue">Status des Agenten</param>
        /// <param name="userType">Art der Anmeldung</param>
        /// <param name="statusTime">Zeitpunkt des Status</param>
        public DialerSimplifiedAgentState(AgentStateValue stateValue, UserType userType, DateTime statusTime)
        {
            // The simplified value is computed once here from stateValue and never recalculated.
            this.stateValue = stateValue;
            this.userType = userType;
            this.statusTime = statusTime;
            // A state outside the switch throws ArgumentOutOfRangeException, so no instance can be
            // built for it.
            this.value = GetSimplifiedAgentState(stateValue);
        }

        /// <summary>
        /// Ruft die Art des Anmeldung ab
        /// </summary>
        /// <value>Einer der <see cref="UserType"/>-Werte.</value>
        public UserType UserType
        {
            get { return userType; }
        }

        /// <summary>
        /// Gibt den Vereinfachten Wert des anderen Status zurück
        /// </summary>
        /// <param name="stateValue">Zu vereinfachender Agentstatus</param>
        /// <returns>Gibt einen <see cref="SimplifiedAgentStateValues"/> zurück</returns>
        private static SimplifiedAgentStateValues GetSimplifiedAgentState(AgentStateValue stateValue)
        {
            // Every Value comes from this switch. AutoLoggedOff is never produced here, so
            // IsOffline's check for it never holds for this class.
            switch (stateValue)
            {
                // Dial errors and TelOnline are shown as pause.
                case AgentStateValue.OutDialError:
                case AgentStateValue.TelOnline:
                case AgentStateValue.Pause:
                    return SimplifiedAgentStateValues.Pause;
                case AgentStateValue.Offline:
                    // Offline maps to MinValue. IsOffline holds for it only if MinValue is the
                    // zero value of the enum.
                    return SimplifiedAgentStateValues.MinValue;
                case AgentStateValue.Online:
                    return SimplifiedAgentStateValues.Available;
                case AgentStateValue.Reserved:
                // Reserved and Ringing share one simplified value. IsTalking and HasCall read the
                // raw stateValue instead.
                case AgentStateValue.Ringing:
                    return SimplifiedAgentStateValues.ReservedDialer;
                case AgentStateValue.Preparation:
                    return SimplifiedAgentStateValues.PreparationDialer;
                case AgentStateValue.Connected:
                    return SimplifiedAgentStateValues.Busy;
                case AgentStateValue.Rework:
                    return SimplifiedAgentStateValues.WrapUp;
                default:
                    throw new ArgumentOutOfRangeException("stateValue");
            }
        }
        /// <inheritdoc />
        public override SimplifiedAgentStateValues Value { get { return value; } }
        /// <inheritdoc />
        public override bool IsTalking { get { return stateValue == AgentStateValue.Connected; } }

        /// <inheritdoc />
        public override bool IsOffline { get { return Value == default(SimplifiedAgentStateValues) || Value == SimplifiedAgentStateValues.AutoLoggedOff; } }
        /// <inheritdoc />
        public override bool HasCall
        {
            // Every state from reservation through wrap-up counts as having a call. Pause, online,
            // offline and dial errors do not.
            get { return stateValue == AgentStateValue.Ringing || stateValue == AgentStateValue.Reserved || stateValue == AgentStateValue.Preparation || stateValue == AgentStateValue.Connected || stateValue == AgentStateValue.Rework; }
        }
        /// <inheritdoc />
        public override DateTime StatusTime { get { return statusTime; } }
        /// <inheritdoc />
        public override BreakReason BreakReason { get { return null; } }
    }
}
