using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Nachricht mit der Umständen der NextAppointment-Monitoring geändert werden können
    /// </summary>
    public class DialerChangeUniversalMonitorStates : OutgoingMessage
    {
        /// <summary>
        /// Agent-ID
        /// </summary>
        private readonly GetId getAgentId;
        /// <summary>
        /// Neuer Wert für den status
        /// </summary>
        private readonly MonitorStatusValues nextAppointmentsStatusValue;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DialerChangeUniversalMonitorStates"/> Klasse.
        /// </summary>
        /// <param name="getAgentId">Agent ID</param>
        /// <param name="nextAppointmentsStatusValue">Neuer Wert des Monitor-Status</param>
        public DialerChangeUniversalMonitorStates(GetId getAgentId, MonitorStatusValues nextAppointmentsStatusValue) : 
            base(PowerMessageId.DialerUniversalMonitorRequest)
        {
            // The delegate is stored, not called. The agent ID is only read when Data is built, so
            // it reflects the state at send time.
            this.getAgentId = getAgentId;
            this.nextAppointmentsStatusValue = nextAppointmentsStatusValue;
        }

        /// <summary>
        /// Ruft den Datenteil der Ausgangsnachricht ab, die bei der Serialisierung an den Server gesendet wird.
        /// </summary>
        /// <value>Eine Zeichenfolge, die den Datenteil der Nachricht enthält.</value>
        public override string Data
        {
            get
            {
                // Format "d" writes the enum's underlying number, not its name. A member with
                // value 3 is sent as "3".
                return getAgentId().ToString("d") + S[1] + nextAppointmentsStatusValue.ToString("d");
            }
        }
    }
}
