/*
 * Turns the option source lists of a payload into shared OptionItemValue objects and per-list
 * dropdown contents, linking elements across lists through filter entries. Element ids map to one
 * shared object in allOptionItemValues, so an element referenced by a filter before its own list
 * is parsed starts as a placeholder and is filled in later. A second pass reorders every dropdown
 * list to match the order in which element ids appear in the input. Callers then use
 * ContainsSourceList to test for a list id and GetOptionSourceList to fetch its values.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ConfigData
{
    internal class OptItemSourceListDependencyResolver
    {
        /// <summary>
        /// One OptionItemValue per element id, shared by every list that contains that element.
        /// </summary>
        private readonly Dictionary<int, ToGo.OptionItemValue> allOptionItemValues = new Dictionary<int, ToGo.OptionItemValue>();
        /// <summary>
        /// Dropdown contents per list id, filled both from each list's own items and from filter
        /// entries that name the list.
        /// </summary>
        private readonly Dictionary<int, List<ToGo.OptionItemValue>> dependantDropDownLists = new Dictionary<int, List<ToGo.OptionItemValue>>();


        public OptItemSourceListDependencyResolver(IEnumerable<DataItems> dataItems)
        {
            allOptionItemValues = new Dictionary<int, ToGo.OptionItemValue>();
            dependantDropDownLists = new Dictionary<int, List<ToGo.OptionItemValue>>();

            foreach (DataItems list in dataItems)
            {
                // A list entry whose layer value is null or empty is skipped completely.
                if (string.IsNullOrEmpty(list.LayerValue))
                    continue;

                List<ToGo.OptionItemValue> optionItemValues = new List<ToGo.OptionItemValue>();
                int listId = list[0].GetInt(0);
                // Positions count items within the current list only, starting at 0 and advancing
                // per successfully parsed item.
                int position = 0;
                foreach (DataItems item in list[1])
                {
                    try
                    {
                        if (item.IsEmpty)
                            continue;

                        // Item layout: 0 = element id, 1 = internal value, 2 = display value, 3 =
                        // filter entries of (dependant list id, linked element id).
                        int elementId = item[0].GetInt(0);
                        string value = item[2].GetString(string.Empty);
                        string internValue = item[1].GetString(string.Empty);

                        // Filter entries are grouped into runs of the same dependant list id, e.g.
                        // (5,10), (5,11), (7,20) give {5: [10, 11], 7: [20]}.
                        Dictionary<int, List<int>> linkedLists = new Dictionary<int, List<int>>();
                        List<int> linkedElements = new List<int>();
                        int lastDependantListId = 0;
                        foreach (DataItems filterItem in item[3])
                        {
                            if (filterItem.IsEmpty) continue;
                            // When the list id changes, the finished run is stored, and a new list
                            // is created so later additions do not alter the one just stored.
                            if (lastDependantListId != 0 && lastDependantListId != filterItem[0].GetInt(0))
                            {
                                AddLinkedListItem(lastDependantListId, linkedLists, linkedElements);
                                // Es wurde ein Filter-Eintrag komplett verarbeitet, also Liste zurueck setzen
                                linkedElements = new List<int>();
                            }

                            lastDependantListId = filterItem[0].GetInt(0);
                            int linkedElementId = filterItem[1].GetInt(0);
                            linkedElements.Add(linkedElementId);
                            // Also places the linked element in the dependant list's dropdown and
                            // records the reverse link back to this element and list.
                            AddDependantDropDownListElement(linkedElementId, lastDependantListId, elementId, listId);
                        }

                        // Stores the last run, which no list-id change follows.
                        if (lastDependantListId != 0)
                        {
                            AddLinkedListItem(lastDependantListId, linkedLists, linkedElements);
                        }

                        // ReSharper disable once TooWideLocalVariableScope
                        ToGo.OptionItemValue optionItemValue;
                        // An existing object may be a placeholder created by a filter, so it is
                        // updated in place to keep every reference to it consistent.
                        if (!allOptionItemValues.TryGetValue(elementId, out optionItemValue))
                        {
                            optionItemValue = new ToGo.OptionItemValue(elementId, value, linkedLists, position++, internValue);
                            allOptionItemValues[elementId] = optionItemValue;
                        }
                        else
                        {
                            optionItemValue.Value = value;
                            optionItemValue.InternalValue = internValue;
                            optionItemValue.Position = position++;
                            optionItemValue.AddOptionFilterItems(linkedLists);
                        }
                        optionItemValues.Add(optionItemValue);
                    }
                    catch (Exception exception)
                    {
                        Logger.ErrorException(exception);
                    }
                }
                AddOptionItemValueList(listId, optionItemValues);
            }

            // Collects element ids in input order across all lists to serve as the sort order
            // below.
            List<int> allLinkedElements = new List<int>();
            foreach (DataItems dataItem in dataItems)
            {
                foreach (DataItems optItem in dataItem[1])
                {
                    if (optItem.IsEmpty)
                        continue;

                    allLinkedElements.Add(optItem[0].GetInt(0));
                }
            }

            // Rebuilds each list in that order, taking the first value whose ValueKey matches each
            // id; values matching no listed id are dropped.
            foreach (List<ToGo.OptionItemValue> optionItemValueses in dependantDropDownLists.Values)
            {
                List<ToGo.OptionItemValue> sortedOptionItemValueses = new List<ToGo.OptionItemValue>();
                foreach (int i in allLinkedElements)
                {
                    foreach (ToGo.OptionItemValue optionItemValue in optionItemValueses)
                    {
                        if (optionItemValue.ValueKey != i)
                            continue;

                        sortedOptionItemValueses.Add(optionItemValue);
                        break;
                    }
                }
                optionItemValueses.Clear();
                optionItemValueses.AddRange(sortedOptionItemValueses);
            }
        }

        /// <summary>
        /// A new list id stores the given list itself, while an existing one merges the elements in
        /// and skips ones already present, e.g. [10] merged with [10, 11] gives [10, 11].
        /// </summary>
        private static void AddLinkedListItem(int linkedListId, IDictionary<int, List<int>> dictionary, List<int> linkedList)
        {
            if (!dictionary.ContainsKey(linkedListId))
                dictionary.Add(linkedListId, linkedList);
            else
            {
                List<int> tempList = dictionary[linkedListId];
                foreach (int linkedElement in linkedList)
                {
                    if(!tempList.Contains(linkedElement))
                        tempList.Add(linkedElement);
                }
            }
        }

        /// <summary>
        /// A list already created as a dependant list gets the parsed values appended, skipping
        /// ones it already contains.
        /// </summary>
        private void AddOptionItemValueList(int listId, List<ToGo.OptionItemValue> optionItemValues)
        {
            if (!dependantDropDownLists.ContainsKey(listId))
                dependantDropDownLists.Add(listId, optionItemValues);
            else
            {
                List<ToGo.OptionItemValue> itemValues = dependantDropDownLists[listId];
                foreach (ToGo.OptionItemValue optionItemValue in optionItemValues)
                {
                    if(!itemValues.Contains(optionItemValue))
                        itemValues.Add(optionItemValue);
                }
            }
        }

        /// <summary>
        /// Adds elementId to the dropdown of listId, creating that list or a placeholder value as
        /// needed, then records on the value a filter to linkedElementId in linkedListId.
        /// </summary>
        private void AddDependantDropDownListElement(int elementId, int listId, int linkedElementId, int linkedListId)
        {
            List<ToGo.OptionItemValue> optionItemValues;
            if (!dependantDropDownLists.TryGetValue(listId, out optionItemValues))
            {
                // Abhaengige Liste ist noch nicht eingetragen, also neue Liste anlegen
                optionItemValues = new List<ToGo.OptionItemValue>();
                dependantDropDownLists.Add(listId, optionItemValues);
            }

            ToGo.OptionItemValue optionItemValue;
            if (!allOptionItemValues.TryGetValue(elementId, out optionItemValue))
            {
                optionItemValue = new ToGo.OptionItemValue(elementId);
                allOptionItemValues[elementId] = optionItemValue;
            }

            if (!optionItemValues.Contains(optionItemValue))
                optionItemValues.Add(optionItemValue);

            // Abhaengiges Element dem Selectlement hinzufuegen
            optionItemValue.AddOptionFilterItem(linkedListId, linkedElementId);
        }

        public bool ContainsSourceList(int optionSourceListId)
        {
            return dependantDropDownLists.ContainsKey(optionSourceListId);
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unknown id throws KeyNotFoundException; check with
        /// ContainsSourceList first.
        /// </summary>
        public List<ToGo.OptionItemValue> GetOptionSourceList(int listId)
        {
            return dependantDropDownLists[listId];
        }
    }
}
