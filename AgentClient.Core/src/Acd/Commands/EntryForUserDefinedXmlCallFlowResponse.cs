using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Response message for Eingang für Benutzerdefiniertes XMLCall-Flow Command.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.EntryForUserDefinedXmlCallFlowResponse)]
    public class EntryForUserDefinedXmlCallFlowResponse :
        PowerMessage
    {
        /// <summary>
        /// Enthält den Erfolg oder Misserfolg eines Eintragsversuch für die UDX.
        /// </summary>
        public enum ReturnCode
        {
            /// <summary>
            /// Der Client aktualisiert die UDX erfolgreich.
            /// </summary>
            Ok = 0,
            /// <summary>
            /// Die Parameter der mitgesendeten Nachricht war nicht exakt zwei.
            /// </summary>
            WrongParameterCount = 1,
            /// <summary>
            /// Das Format der beiden Parameter aus der Nachricht stimmt nicht überein.
            /// </summary>
            FormatError = 2,
            /// <summary>
            /// Die Datenliste, welche die UDX enthält, ist leer.
            /// </summary>
            DataIsEmpty = 3,
            /// <summary>
            /// Die Eigens zurück gesendete XML ist nicht wohlgeformt.
            /// </summary>
            XmlError = 4,
            /// <summary>
            /// Es existiert kein FSM zum Prozess "FeedXml".
            /// </summary>
            NoFSM = 5
        }

        /// <summary>
        /// Wird mit Daten aus der Informationen der Nachricht befüllt, die in Properties
        /// dieser Klasse bereit gestellt werden.
        /// </summary>
        /// <param name="header">Nachrichtenheader mit ID der Nachricht, Größe.</param>
        /// <param name="data">Rohdaten, die direkt zwischen den Headertags eingebettet sind.</param>
        public EntryForUserDefinedXmlCallFlowResponse(PowerHeader header, string data)
            : base(header)
        {
            // The reply carries a single field; a missing or unparsable value falls back to -1,
            // which matches no ReturnCode member, so Code then holds an undefined enum value
            // rather than Ok.
            DataItems di = new DataItems(data, 0, false);
            // Casting an int to an enum never throws, so callers comparing Code against members
            // must treat any other value as unknown.
            Code = (ReturnCode)di[0].GetInt(-1);
        }
        /// <summary>
        /// Die detaillierte Information des Eintragsversuchs für die UDX an den Datenempfänger.
        /// </summary>
        public ReturnCode Code { get; private set; }
    }
}
