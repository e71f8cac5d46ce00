/*
 * Pairs one optional call data item with its field config and a filterable view over the config's
 * option values. It re-raises the item's changes as its own Changed event, with itself as sender.
 * Other items can be registered as list-source dependents. Each time one of them changes, this
 * item's view is filtered down to the options linked to every dependent's selected value key.
 * Registering a dependent also checks the dependent's current value against this item's value and
 * may clear it. The handler saves and restores a combo box selection only after BindListSource has
 * set the view's SynchronizingObject.
 */
namespace AgentClient.Core.Dialer.ToGo
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using AgentClient.Core.BindingListView;
    using AgentClient.Core.Dialer.ConfigData;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Logger;

    public class NewCallComposedOptItem : IDisposable
    {
        private readonly NewCallOptDataItem optDataItem;

        private readonly OptDataFieldConfig optConfigItem;

        /// <summary>
        /// Created on the first registration and null until then.
        /// </summary>
        private List<NewCallComposedOptItem> listSourceDependentOptDataItems;

        private readonly BindingListViewEx<OptionItemValue> optionItemListView;

        public event EventHandler Changed;

        public NewCallComposedOptItem(
            NewCallOptDataItem optDataItem,
            OptDataFieldConfig optConfigItem)
        {
            this.optDataItem = optDataItem;
            optionItemListView = new BindingListViewEx<OptionItemValue>(optConfigItem.OptionItemValues);
            this.optConfigItem = optConfigItem;
            optDataItem.Changed += InvokeChanged;
        }

        /// <summary>
        /// The sender is replaced by this wrapper because
        /// HandleListSourceDependentOptDataItemChanged casts its sender to NewCallComposedOptItem.
        /// </summary>
        private void InvokeChanged(object sender, EventArgs args)
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public void AddListSourceDependentOptDataItem(NewCallComposedOptItem dependentOptDataItem)
        {
            if (listSourceDependentOptDataItems == null)
            {
                listSourceDependentOptDataItems = new List<NewCallComposedOptItem>();
            }

            // A repeat registration returns here, so the change handler is never attached twice
            // for the same dependent.
            if (listSourceDependentOptDataItems.Contains(dependentOptDataItem))
            {
                return;
            }

            listSourceDependentOptDataItems.Add(dependentOptDataItem);
            // Runs before the handler is attached, so if clearing an incompatible value raises a
            // change, this item's filter handler does not hear it.
            CheckValueCompatibility(dependentOptDataItem);

            dependentOptDataItem.Changed += HandleListSourceDependentOptDataItemChanged;
        }

        public void CheckValueCompatibility(NewCallComposedOptItem dependentOptDataItem)
        {
            // Nothing is checked unless both this item and the dependent hold a value.
            if (!string.IsNullOrEmpty(optDataItem.NewValue) && !string.IsNullOrEmpty(dependentOptDataItem.NewValue))
            {
                // The call runs on the dependent. It receives this item's source list id, data
                // item and option list, so the dependent can look up the key of this item's
                // current value.
                dependentOptDataItem.TryFindValue(
                    optConfigItem.OptionSourceListId,
                    optDataItem,
                    dependentOptDataItem.NewValue,
                    (List<OptionItemValue>)(object)optionItemListView.NewItemsList);
            }
        }

        /// <summary>
        /// Runs on the dependent. The options searched are this object's own, and itemListView is
        /// only used to find the key of the other item's value.
        /// </summary>
        private void TryFindValue(int optionSourceListId, NewCallOptDataItem newCallOptDataItem, string value, List<OptionItemValue> itemListView)
        {

            var optionItemValues = (object)optionItemListView.NewItemsList as List<OptionItemValue>;
            if (optionItemValues == null)
            {
                return;
            }

            foreach (var optionItemValue in optionItemValues)
            {
                if (!optionItemValue.Value.Equals(value))
                {
                    continue;
                }

                // Example: this item's value is Blue with filter map {3:[7]}, and the other item,
                // whose source list id is 3, holds the option with key 7, so Blue is kept. With
                // key 8 it would be cleared.
                var keep = optionItemValue.ContainsFilterValue(
                    optionSourceListId,
                    ExtractOptionItemValueId(newCallOptDataItem, itemListView));

                if (!keep)
                {
                    // Clears this object's own value, not the other item's.
                    optDataItem.NewValue = string.Empty;
                }

            }
        }

        private void HandleListSourceDependentOptDataItemChanged(object sender, EventArgs args)
        {

            // FilteringFinished stays false for the whole filter pass and becomes true only after
            // it.
            optDataItem.FilteringFinished = false;

            // The selection is saved before filtering and restored afterwards, because changing
            // the bound view can move the combo box's selection.
            var comboBox = optionItemListView.SynchronizingObject as ComboBox;
            object currSelectedItem = null;

            if (comboBox != null)
            {
                currSelectedItem = comboBox.SelectedItem;
            }

            var changedItem = (NewCallComposedOptItem)sender;
            // The filter is dropped only when the changed dependent and every registered dependent
            // have no value. One dependent with a value keeps the filter on.
            if (string.IsNullOrEmpty(changedItem.NewValue) && listSourceDependentOptDataItems.TrueForAll(d => string.IsNullOrEmpty(d.NewValue)))
            {
                optionItemListView.RemoveFilter();
            }
            else
            {
                // An option passes when, for each dependent that has a source list and a value,
                // its filter map lists that dependent's selected key. Options with an empty Value
                // pass, and dependents without a source list or value impose nothing.
                optionItemListView.ApplyFilter(optionItem =>
                {
                    foreach (var dependentOptDataItem in listSourceDependentOptDataItems)
                    {
                        if (string.IsNullOrEmpty(optionItem.Value) || dependentOptDataItem.OptionSourceListId == 0)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(dependentOptDataItem.OptDataItem.NewValue))
                        {
                            continue;
                        }

                        // A dependent whose value is not among its configured options yields key
                        // 0, so the option must then list 0 for that source list to survive.
                        if (!optionItem.ContainsFilterValue(dependentOptDataItem.OptionSourceListId, ExtractOptionItemValueId(dependentOptDataItem.OptDataItem, dependentOptDataItem.optConfigItem.OptionItemValues)))
                        {
                            return false;
                        }
                    }
                    return true;
                });
            }

            optDataItem.FilteringFinished = true;

            if (comboBox != null)
            {
                comboBox.SelectedItem = currSelectedItem;
            }
        }

        /// <summary>
        /// Linear search by display value, where the first match wins. No match, or an empty or
        /// null NewValue, returns 0.
        /// </summary>
        public static int ExtractOptionItemValueId(
            NewCallOptDataItem newCallOptDataItem,
            IEnumerable<OptionItemValue> itemValues)
        {
            foreach (var optionItemValue in itemValues)
            {
                if (!string.IsNullOrEmpty(optionItemValue.Value) && optionItemValue.Value.Equals(newCallOptDataItem.NewValue))
                {
                    return optionItemValue.ValueKey;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the integer before the first tilde: "12~Blue" gives 12. An empty string, no tilde,
        /// a leading tilde as in "~Blue", or a non-numeric prefix such as "ab~c" each give -1.
        /// </summary>
        public static int ExtractOptionItemValueId(string itemValue)
        {
            if (string.IsNullOrEmpty(itemValue))
            {
                return -1;
            }

            var idx = itemValue.IndexOf("~", StringComparison.Ordinal);
            if (idx <= 0)
            {
                return -1;
            }

            int optionItemValueId;
            return int.TryParse(itemValue.Substring(0, idx), out optionItemValueId) ? optionItemValueId : -1;
        }

        public void BindListSource(ComboBox comboBox)
        {
            try
            {
                // Fields with a source list bind to the filterable view and register the combo box
                // as its SynchronizingObject, which the change handler reads back later. Other
                // fields get a fresh, unfiltered list of plain option values with an empty first
                // entry.
                if (optConfigItem.OptionSourceListId != 0)
                {
                    optionItemListView.SynchronizingObject = comboBox;
                    comboBox.DataSource = optionItemListView;
                }
                else
                {
                    var list = new List<object> { string.Empty };
                    list.AddRange(optConfigItem.OptionValues.ToArray());
                    comboBox.DataSource = list;
                }
            }
            catch (Exception e)
            {
                // Binding errors are logged and not rethrown.
                Logger.ErrorException(e);
            }
        }

        public OptDataFieldConfig OptConfigItem => optConfigItem;

        public NewCallOptDataItem OptDataItem => optDataItem;

        internal int OptionSourceListId => optConfigItem.OptionSourceListId;

        public ControlType ControlType => optConfigItem.ControlType;

        public int Position => optConfigItem.Position;

        public int MaxLength => optConfigItem.MaxLength;

        public bool Editable => optConfigItem.Editable;

        public string NewValue => optDataItem.NewValue;

                public void Dispose()
        {
            // Drops only the subscribers to this wrapper's Changed. The subscriptions this object
            // made on its data item and on its dependents stay in place.
            Changed = null;
        }
    }
}
