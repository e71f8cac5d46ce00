using AgentClient.Core.Communication;
using AgentClient.Core.TextModules;
using AgentClient.CrossCutting;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Textbausteincollection für den Dialerbetrieb 
    /// </summary>
    public class TextModuleCollection
    {
        /// <summary>
        /// Erstellt eine TextModule-Collection aus den Daten
        /// </summary>
        /// <param name="dataItems">Nachtrichteninhalte</param>
        public TextModuleCollection(DataItems dataItems)
        {
            // Field 0 is the collection ID and field 1 its last update. Field 2 is the nested
            // module list, each module holding an ID and a last update.
            this.textModules = new List<TextModule>();
            Id = dataItems[0].GetInt(0);
            LastUpdate = dataItems[1].GetDateTime();
            foreach (DataItems textModule in dataItems[2])
            {
                int id = textModule[0].GetInt(0);
                // Modules with an ID of 0 or less are skipped.
                if (id <= 0) continue;
                DateTime lastUpdate = textModule[1].GetDateTime();
                textModules.Add(new TextModule(id, lastUpdate));
            }
        }

        /// <summary>
        /// Ruft die ID der Sammlung ab.
        /// </summary>
        /// <value>Ein <see cref="int"/>, der die Kollektion-ID repräsentiert.</value>
        public int Id { get; private set; }

        /// <summary>
        /// Ruft den letztes Aktualisierungszeitpunkt der Sammlung ab.
        /// </summary>
        /// <value>Ein <see cref="DateTime"/>-Objekt, welches das Datum und  die Uhrzeit des letztes Updates enthält.</value>
        public DateTime LastUpdate { get; private set; }

        /// <summary>
        /// Returned directly by TextModules, so callers change this same list.
        /// </summary>
        private readonly List<TextModule> textModules;
        /// <summary>
        /// Ruft die Textbausteine ab.
        /// </summary>
        /// <value>Eine Liste von <see cref="TextModule"/>-Objekten, welche die Textbausteine enthält.</value>
        public List<TextModule> TextModules
        {
            get
            {
                return textModules;
            }
        }
    }

    /// <summary>
    /// Serveranwortnachricht mit den vorhandenene Dialer-Textbausteincollections
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.TextModuleCollectionResponse)]
    public class TextModuleCollectionResponse : PowerMessage
    {
        /// <summary>
        /// Privates Feld für die DialerTextModuleCollections-Eigenschaft
        /// </summary>
        private readonly Dictionary<int, TextModuleCollection> dialerTextModuleCollections;
        /// <summary>
        /// Privates Feld für die AcdTextModuleCollections-Eigenschaft
        /// </summary>
        private List<AgentClient.Core.TextModules.TextModuleCollection> acdTextModuleCollections;

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="TextModuleCollectionResponse"/> Klasse.
        /// </summary>
        /// <param name="header">Nachrichtenkopf inklusive Länge der Nachricht und Servernachrichten-Offset</param>
        /// <param name="data">Nachricht vom Server mit inhalt</param>
        public TextModuleCollectionResponse(PowerHeader header, string data)
            : base(header)
        {
            // Inside this namespace, the unqualified TextModuleCollection means the class above.
            // The other type of that name has to be written out in full.
            DataItems set = new DataItems(data, 0, false);

            this.dialerTextModuleCollections = new Dictionary<int, TextModuleCollection>();
            this.acdTextModuleCollections = new List<AgentClient.Core.TextModules.TextModuleCollection>();
            
            foreach (DataItems item in set)
            {
                // Empty top-level entries are skipped before any field is read.
                if (item.IsEmpty)
                    continue;
                TextModuleCollection collection = new TextModuleCollection(item);
                // Dictionary.Add throws ArgumentException when two collections share an ID. That
                // aborts the whole response.
                dialerTextModuleCollections.Add(collection.Id, collection);
                // The same data is wrapped again for the second list. The collection ID serves
                // both as ID and, formatted with the invariant culture, as name.
                AgentClient.Core.TextModules.TextModuleCollection moduleCollection =
                    new AgentClient.Core.TextModules.TextModuleCollection(collection.Id,
                        collection.Id.ToString(CultureInfo.InvariantCulture), 0);
                moduleCollection.ReplaceTextModules(collection.TextModules);
                if (!acdTextModuleCollections.Contains(moduleCollection))
                    acdTextModuleCollections.Add(moduleCollection);
            }
        }

        /// <summary>
        /// Ruft die eingegangenen Textbaustein-Sammlungen ab.
        /// </summary>
        /// <value>Ein <see cref="Dictionary&lt;int, TextModuleCollection&gt;"/>, die die Textbaustein-Sammlungen dem Key allozieren.</value>
        public Dictionary<int, TextModuleCollection> DialerTextModuleCollections
        {
            get
            {
                return this.dialerTextModuleCollections;
            }
        }

        /// <summary>
        /// Ruft die eingegangenen Textbaustein-Sammlungen ab.
        /// </summary>
        /// <value>Eine Liste, die die Textbaustein-Sammlungen enthält.</value>
        public List<AgentClient.Core.TextModules.TextModuleCollection> AcdTextModuleCollections
        {
            get
            {
                return this.acdTextModuleCollections;
            }
        }
    }

}
