using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Central-Http-Anfrage an den Server stellen, um einen Webclient-Call in-Band zu starten
    /// </summary>
    public class CentralHttpRequestCommand : OutgoingMessage
    {
        /// <summary>
        /// Privates Feld für die AgentId-Eigenschaft
        /// </summary>
        private readonly GetId agentId;

        /// <summary>
        /// Privates Feld für die HttpRequest-Eigenschaft
        /// </summary>
        private readonly string httpRequest;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CentralHttpRequestCommand"/> Klasse.
        /// </summary>
        /// <param name="agentId">Lambda-Expression für die Agent-ID</param>
        /// <param name="httpRequest">Http-Anfrage</param>
        public CentralHttpRequestCommand(GetId agentId, string httpRequest)
            : base(PowerMessageId.CentralHttpRequestCommand)
        {
            // Of the outgoing messages in this folder, only this one sets a ResultHandshake.
            this.ResultHandshake = new AsyncResultHandshake();
            this.agentId = agentId;
            this.httpRequest = httpRequest;
        }

        /// <summary>
        /// Ruft den Datenteil der Ausgangsnachricht ab, die bei der Serialisierung an den Server gesendet wird.
        /// </summary>
        /// <value>Eine Zeichenfolge, die den Datenteil der Nachricht enthält.</value>
        public override string Data
        {
            // The agent ID delegate is called here, at serialization time. The request text
            // follows S[1] unchanged as the last field.
            get { return Convert(this.agentId()) + S[1] + this.httpRequest; }
        }
    }

}
