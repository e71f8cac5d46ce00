using AgentClient.Core.Communication;
using System.Collections.Generic;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Sendet eine Anforderungung einer Attachment-Liste an den Server.
    /// </summary>
    public class AttachmentRequest : OutgoingMessage
    {
        /// <summary>
        /// ID des Agenten
        /// </summary>
        private readonly int getAgentId;
        /// <summary>
        /// Liste von alle angeforderten Attachment IDs
        /// </summary>
        private readonly List<int> attachmentList;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AttachmentRequest"/> Klasse.
        /// </summary>
        /// <param name="getAgentId">ID des Agenten</param>
        /// <param name="attachmentList">Liste von alle angeforderten Attachment IDs</param>
        public AttachmentRequest(int getAgentId, List<int> attachmentList)
            : base(PowerMessageId.AttachmentRequest)
        {
            this.getAgentId = getAgentId;
            this.attachmentList = attachmentList;
        }


        /// <summary>
        /// The agent ID goes first, then S[1], then the attachment IDs joined by S[2]. For example,
        /// IDs 5 and 9 give "5", S[2], "9".
        /// </summary>
        public override string Data
        {
            get
            {
                return Convert(getAgentId) + S[1] + GetAttachmentIds();
            }
        }

        /// <summary>
        /// Konvertiert die gesammelten Attachment IDs in einen String.
        /// </summary>
        /// <returns>Gibt einen String mit allen Attachment IDs zurück.</returns>
        private string GetAttachmentIds()
        {
            string attachmentIds = string.Empty;
            foreach (int attachmentID in attachmentList)
            {
                attachmentIds += attachmentID + S[2];
            }
            // Cuts one character off the end to drop the trailing S[2]. An empty list leaves an
            // empty string and Remove(-1) throws ArgumentOutOfRangeException, so the list must
            // hold at least one ID.
            attachmentIds = attachmentIds.Remove(attachmentIds.Length - 1);
            return attachmentIds;
        }

    }

}
