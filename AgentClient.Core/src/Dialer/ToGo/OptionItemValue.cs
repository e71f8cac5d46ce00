/*
 * Represents one selectable option with a numeric key, a display value and a map from linked list
 * ids to the element ids of those lists it goes with. NewCallComposedOptItem calls
 * ContainsFilterValue to decide whether an option fits the value selected in another list. The Add
 * methods grow the map without creating duplicate entries.
 */
namespace AgentClient.Core.Dialer.ToGo
{
    using System.Collections.Generic;

    using AgentClient.Core.Dialer.ConfigData;

    public class OptionItemValue : IOptionValue
    {
        private readonly int valueKey;

        private readonly Dictionary<int, List<int>> optionFilterItems;

        public OptionItemValue(
            int valueKey,
            string value,
            Dictionary<int, List<int>> optionFilterItems,
            int position,
            string internalValue)
        {
            this.valueKey = valueKey;
            Value = value;
            // The caller's dictionary itself is kept, not a copy, so later Add calls change it for
            // any other holder of it too.
            this.optionFilterItems = optionFilterItems;
            Position = position;
            InternalValue = internalValue;
        }

        /// <summary>
        /// Placeholder with an empty value and an empty map. Position and InternalValue keep their
        /// defaults.
        /// </summary>
        public OptionItemValue(int valueKey)
        {
            this.valueKey = valueKey;
            Value = string.Empty;
            optionFilterItems = new Dictionary<int, List<int>>();
        }

        public bool ContainsFilterValue(int listId, int otherValueId)
        {
            // Example with map {3:[7,9]}: (3,9) is true, while (3,8) and (4,7) are false.
            return optionFilterItems.ContainsKey(listId) && optionFilterItems[listId].Contains(otherValueId);
        }

        public bool ContainsFilterListId(int listId)
        {
            return optionFilterItems.ContainsKey(listId);
        }

        public void AddOptionFilterItems(Dictionary<int, List<int>> dictionary)
        {
            foreach (var pair in dictionary)
                AddOptionFilterItem(pair.Key, pair.Value);
        }

        public void AddOptionFilterItem(int linkedListId, IEnumerable<int> linkedElementIds)
        {
            foreach (var linkedElementId in linkedElementIds)
                AddOptionFilterItem(linkedListId, linkedElementId);
        }

        public void AddOptionFilterItem(int linkedListId, int linkedElementId)
        {
            List<int> listOfLinkedListElements;
            // The list for a new id is created on first use, and an element already present is not
            // added again, so adding (3,7) twice keeps one entry.
            if (!optionFilterItems.TryGetValue(linkedListId, out listOfLinkedListElements))
            {
                listOfLinkedListElements = new List<int>();
                optionFilterItems[linkedListId] = listOfLinkedListElements;
            }

            if (!listOfLinkedListElements.Contains(linkedElementId))
                listOfLinkedListElements.Add(linkedElementId);
        }

        public Dictionary<int, List<int>> OptionFilterItems => optionFilterItems;

        public int ValueKey => valueKey;

        public string Value { get; internal set; }

        public string InternalValue { get; internal set; }

        public string Key => valueKey.ToString();

        public int Position { get; internal set; }

        /// <summary>
        /// Returning Value lets a list control with no display member show the option's text.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }
}
