using AgentClient.Core.Communication;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Fordert eine oder mehrere Textbaustein-Sammlungen vom Server an.
    /// </summary>
    public class TextModuleCollectionRequest : OutgoingMessage
    {
        /// <summary>
        /// ID des Agenten
        /// </summary>
        private readonly int getAgentId;
        /// <summary>
        /// IDs der angeforderten Sammlungen
        /// </summary>
        private readonly ICollection<int> collectionList;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TextModuleCollectionRequest"/> Klasse.
        /// </summary>
        /// <param name="getAgentId">ID des Agenten</param>
        /// <param name="collectionList">IDs der angeforderten Sammlungen</param>
        public TextModuleCollectionRequest(int getAgentId, ICollection<int> collectionList)
            : base(PowerMessageId.TextModuleCollectionRequest)
        {
            this.getAgentId = getAgentId;
            // The caller's collection is held by reference and only read when Data is built. IDs
            // added before sending are therefore included.
            this.collectionList = collectionList;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TextModuleCollectionRequest"/> Klasse für eine einzelne Sammlung.
        /// </summary>
        /// <param name="getAgentId">ID des Agenten</param>
        /// <param name="collectionId">ID der angeforderten Sammlung</param>
        public TextModuleCollectionRequest(int getAgentId, int collectionId)
            : base(PowerMessageId.TextModuleCollectionRequest)
        {
            this.getAgentId = getAgentId;
            // Wraps the single ID so both constructors serialize the same way.
            this.collectionList = new Collection<int> { collectionId };
        }

        /// <summary>
        /// Ruft den Datenteil der Ausgangsnachricht ab, die bei der Serialisierung an den Server gesendet wird.
        /// </summary>
        /// <value>Eine Zeichenfolge, die den Datenteil der Nachricht enthält.</value>
        public override string Data
        {
            get
            {
                // The agent ID goes first, then S[1], then the collection IDs joined by S[2]. For
                // example, 4 and 7 give "4", S[2], "7".
                return Convert(getAgentId) + S[1] + GetCollectionIds();
            }
        }

        /// <summary>
        /// Verbindet die angeforderten Sammlungs-IDs zu einer Zeichenkette.
        /// </summary>
        /// <returns>Die durch Trennzeichen verbundenen Sammlungs-IDs.</returns>
        private string GetCollectionIds()
        {
            StringBuilder builder = new StringBuilder();
            foreach (int collectionId in collectionList)
            {
                builder.Append(collectionId).Append(S[2]);
            }
            // Removes the trailing S[2] after the last ID. With no IDs the builder is empty and
            // Remove(-1, 1) throws ArgumentOutOfRangeException, so at least one ID is required.
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }
    }

}
