using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Response-Klasse, um die Vorhandensein oder Abläufe der Lizen in eine effiziente Form zu bekommen
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.LicenseCheckResponse)]
    public class LicenseCheckResponse : PowerMessage
    {
        /// <summary>
        /// Privates Feld für die LicenceType-Eigenschaft
        /// </summary>
        private readonly LicenseType licenseType;

        /// <summary>
        /// Privates Feld für die LicenseAvailability-Eigenschaft
        /// </summary>
        private readonly LicenseAvailability licenseAvailability;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LicenseCheckResponse"/> Klasse.
        /// </summary>
        /// <param name="header">Ein <see cref="PowerHeader"/> Objekt, das den Header der Nachricht enthält.</param>
        /// <param name="data">Ein <see cref="string"/> Objekt, das die Daten der Nachricht enthält.</param>
        public LicenseCheckResponse(PowerHeader header, string data)
            : base(header)
        {
            // There are two fields in order: licence type first, availability second.
            DataItems set = new DataItems(data, 0, false);

            // The integers are cast straight to the enums. A number without a matching member is
            // kept as is, not rejected.
            licenseType = (LicenseType)set[0].GetInt(3);
            licenseAvailability = (LicenseAvailability)set[1].GetInt(0);
        }

        /// <summary>
        /// Ruft einen Hinweis ab, ob die Anfoderte Lizenz vorhanden ist
        /// </summary>
        /// <value>
        ///   <see cref="LicenseAvailability"/> Enumeration, das einen Hinweis auf die Vorhandensein geben kann
        /// </value>
        public LicenseAvailability LicenseAvailability
        {
            get { return licenseAvailability; }
        }


        /// <summary>
        /// Ruft den Typ der angeforderten Lizenz ab
        /// </summary>
        /// <value>
        ///   <c>LicenseType</c> Enumeration, das einen Hinweis auf die Vorhandensein bieten kann
        /// </value>
        public LicenseType LicenseType
        {
            get { return licenseType; }
        }
    }

}
