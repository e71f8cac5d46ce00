/*
 * Handles text module collection data from the ACD in two separate ways. Each instance holds one
 * part of a series: its sequence number, a last-part flag and the part's text. The static
 * GetTextModulesCollections parses a full payload into collections and removes duplicate
 * collections and modules by id. It resets two static fields that the private helpers fill, so
 * those helpers work only inside that call.
 */
namespace AgentClient.Core.Acd.Commands
{
    using System;
    using System.Collections.Generic;

    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.TextModules;

	using AgentClient.CrossCutting.Logger;




	[PowerMessage(MessageId = PowerMessageId.AcdMultiTextModuleCollection)]
    public class MultiTextModuleCollectionMessage : PowerMessage
    {
        private static Dictionary<int, List<TextModule>> textModulesDictionary;
        private static List<TextModuleCollection> textModulesCollections;

        private readonly int sequenceNumber;
        private readonly int isLastMessage;

        public bool IsLastMessage { get { return isLastMessage > 0; } }
        public int SequenceNumber { get { return this.sequenceNumber; } }
        public string MessagePart { get; private set; }

        public MultiTextModuleCollectionMessage(PowerHeader header, string data)
            : base(header)
        {
            // Empty segments are dropped, so the positions read below count only the non-empty
            // segments.
            string[] recvString = data.Split(new char[] { PowerMessage.S[5] }, System.StringSplitOptions.RemoveEmptyEntries);

            if (recvString.Length != 0)
            {
                // A failed parse leaves the field at 0, so an unreadable last-part flag reads as
                // not last.
                int.TryParse(recvString[0], out this.sequenceNumber);
                if (recvString.Length > 1)
                {
                    int.TryParse(recvString[1], out this.isLastMessage);
                    if (recvString.Length > 2)
                    {
                        this.MessagePart = recvString[2];
                    }
                }
            }

            // With fewer than two segments no last-part flag was read. The warning is logged, but
            // the instance is still built.
            if (recvString.Length < 2)
				Logger.Warn("{0} No Messagecontent", Logger.GetMyFullName());
        }

        private static void GetTextModuleCollectionInformation(DataItems dataItem)
        {
            // Collection layout: item 0 is the id, item 1 the subject, item 2 the nested module
            // list and item 3 the mark rule id. An id of 0 skips the whole entry.
            int id = dataItem[0].GetInt(0);
            if (id == 0)
                return;

            string subject = dataItem[1].GetString(string.Empty);
            int markRuleId = dataItem[3].GetInt(0);

            TextModuleCollection textModuleCollection = new TextModuleCollection(id, subject, markRuleId);

            bool textModuleCollectionFound = false;
            foreach (var item in textModulesCollections)
            {
                if (item.Id != id)
                    continue;

                // For a repeated id, the first collection and its subject stay. Only a mark rule
                // id of 0 is filled in from the later entry.
                textModuleCollectionFound = true;
                // Wenn MarkRule vorher schon konfiguriert wurde, nicht überschreiben
                if (item.MarkRuleId == 0)
                    item.MarkRuleId = textModuleCollection.MarkRuleId;

                break;
            }
            if (!textModuleCollectionFound)
                textModulesCollections.Add(textModuleCollection);

            AddTextmodulesToDictionary(dataItem, id);
        }

        private static void AddTextmodulesToDictionary(DataItems dataItem, int id)
        {
            List<TextModule> textModules = new List<TextModule>();
            // Reusing the existing list lets repeated entries for one collection id add their
            // modules to the same list.
            if (textModulesDictionary.ContainsKey(id))
            {
                textModules = textModulesDictionary[id];
            }

            foreach (DataItems item in dataItem[2])
            {
                GetTextModuleInformation(item, textModules);
            }

            textModulesDictionary[id] = textModules;
        }

        private static void GetTextModuleInformation(DataItems dataItems, ICollection<TextModule> textModules)
        {
            int id = dataItems[0].GetInt(0);
            // Module layout: item 0 is the id and item 1 the last edit time, which is
            // DateTime.MinValue when missing. An id of 0 is ignored.
            DateTime lastEdit = dataItems[1].GetDateTime(DateTime.MinValue);

            if (id == 0)
                return;

            TextModule textModule = new TextModule(id, lastEdit);

            // A module whose id is already in the list is not added again, so the first entry and
            // its last edit time are kept.
            bool textModuleFound = false;
            foreach (var item in textModules)
            {
                if (item.Id != id)
                    continue;

                textModuleFound = true;
                break;
            }
            if (!textModuleFound)
                textModules.Add(textModule);

        }

        public static List<TextModuleCollection> GetTextModulesCollections(string message)
        {

            DataItems dataItems = new DataItems(message, 0, false);

            // Both static fields are replaced before parsing, so results from an earlier call are
            // not mixed in.
            textModulesCollections = new List<TextModuleCollection>();
            textModulesDictionary = new Dictionary<int, List<TextModule>>();

            foreach (DataItems item in dataItems)
            {
                GetTextModuleCollectionInformation(item);
            }

            foreach (var item in textModulesCollections)
            {
                // Every listed collection has a dictionary entry, because each added collection is
                // followed by a call to AddTextmodulesToDictionary with its id.
                item.ReplaceTextModules(textModulesDictionary[item.Id]);
            }

            return textModulesCollections;
        }

    }
}
