/*
 * Turns an AcdTransitTextModuleCollection message into text module collections. The constructor
 * walks every top-level item and registers each collection once in textModulesCollections. It
 * collects each collection's modules in textModulesDictionary under the collection id. A second
 * pass then gives each collection its collected list through ReplaceTextModules, so items that
 * repeat a collection id are merged rather than duplicated.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.TextModules;

namespace AgentClient.Core.Acd.Commands
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitTextModuleCollection)]
    public class TextModuleCollectionMessage : PowerMessage
    {
        /// <summary>
        /// Keyed by collection id. Every collection added to the list also gets an entry here, and
        /// the lookup in the constructor's second pass depends on that.
        /// </summary>
        private readonly Dictionary<int, List<TextModule>> textModulesDictionary;
        private readonly List<TextModuleCollection> textModulesCollections;

        /// <summary>
        /// Creates a TextModule Collection
        /// </summary>
        /// <param name="header">Powermessage header</param>
        /// <param name="data">Message</param>
        public TextModuleCollectionMessage(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data, 0, false);
            textModulesCollections = new List<TextModuleCollection>();
            textModulesDictionary = new Dictionary<int, List<TextModule>>();
            foreach (DataItems dataItem in dataItems)
            {
                GetTextModuleCollectionInformation(dataItem);
            }
            foreach (TextModuleCollection textModuleCollection in textModulesCollections)
            {
                // Example: items (5, A, modules 1 and 2, rule 0) and (5, B, modules 2 and 3, rule
                // 9) yield one collection 5 named A, with rule 9 and modules 1, 2 and 3.
                textModuleCollection.ReplaceTextModules(textModulesDictionary[textModuleCollection.Id]);
            }
        }

        private void GetTextModuleCollectionInformation(DataItems dataItem)
        {
            int externalId = dataItem[0].GetInt(0);
            // Id 0 marks an item to skip, so it adds neither a collection nor modules.
            if (externalId == 0)
                return;
            string name = dataItem[1].GetString(string.Empty);
            int markRuleId = dataItem[3].GetInt(0);

            TextModuleCollection textModuleCollection = new TextModuleCollection(externalId, name, markRuleId);
            bool containsCollection = false;
            foreach (TextModuleCollection dictionaryCollection in textModulesCollections)
            {
                if (dictionaryCollection.Id != externalId)
                    continue;
                containsCollection = true;
                // For a repeated id the first name is kept, and a mark rule of 0 is filled in from
                // the later item.
                if (dictionaryCollection.MarkRuleId == 0)
                    dictionaryCollection.MarkRuleId = textModuleCollection.MarkRuleId;
                break;
            }
            if (!containsCollection)
                textModulesCollections.Add(textModuleCollection);
            AddTextmodulesToDictionary(dataItem, externalId);
        }

        private void AddTextmodulesToDictionary(DataItems dataItem, int id)
        {
            List<TextModule> textModules = new List<TextModule>();
            if (textModulesDictionary.ContainsKey(id))
            {
                textModules = textModulesDictionary[id];
            }
            // Field 2 holds the nested module list; its modules join any list already stored for
            // this id.
            foreach (DataItems dataItems in dataItem[2])
            {
                GetTextModuleInformation(dataItems, textModules);
            }
            textModulesDictionary[id] = textModules;
        }

        private static void GetTextModuleInformation(DataItems dataItems, ICollection<TextModule> textModules)
        {
            int textModuleId = dataItems[0].GetInt(0);
            DateTime textModuleTime = dataItems[1].GetDateTime(System.DateTime.MinValue);
            // Modules with id 0 are skipped, and a module id already in the list keeps its first
            // timestamp.
            if (textModuleId == 0)
                return;

            TextModule textModule = new TextModule(textModuleId, textModuleTime);
            bool containsTextmodule = false;
            foreach (TextModule dictionaryTextModule in textModules)
            {
                if (dictionaryTextModule.Id != textModuleId)
                    continue;
                containsTextmodule = true;
                break;
            }
            if (!containsTextmodule)
                textModules.Add(textModule);
        }
        /// <summary>
        /// List of TextModule collections
        /// </summary>
        public List<TextModuleCollection> TextModulesCollections
        {
            get { return textModulesCollections; }
        }
    }
}
