using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Stellt eine Anforderung um die Lizenz abzufragen
    /// </summary>
    public class LicenseCheckRequest : OutgoingMessage
    {
        /// <summary>
        /// Aktuelle Id des Benutzers
        /// </summary>
        private readonly GetId agentId;
        /// <summary>
        /// The license type
        /// </summary>
        private readonly LicenseType licenseType;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LicenseCheckRequest"/> Klasse.
        /// </summary>
        /// <param name="agentId">Lambda-Expression die die Benutzer-ID zurückgibt</param>
        /// <param name="licenseType">Anzufordernde Lizenz</param>
        public LicenseCheckRequest(GetId agentId, LicenseType licenseType)
            : base(PowerMessageId.LicenseCheckRequest)
        {
            // The delegate is kept and only called when Data is read, so the agent ID current at
            // send time is used.
            this.agentId = agentId;
            this.licenseType = licenseType;
        }
        /// <summary>
        /// Ruft den Datenteil der Ausgangsnachricht ab, die bei der Serialisierung an den Server gesendet wird.
        /// </summary>
        /// <value>Eine Zeichenfolge, die den Datenteil der Nachricht enthält.</value>
        public override string Data
        {
            get
            {
                // The licence type is sent as its integer value, not its name.
                return Convert(agentId()) + S[1] + Convert((int)licenseType);
            }
        }
    }

}
