/*
 * Holds the agent monitor filter: chosen agents, chosen groups and a blacklist, plus coupled
 * selection flags, and raises PropertyChanged as values change. The boolean setters keep
 * individual selection and single-group selection from both being true, and grouping by group
 * forces single-group mode. The filter round-trips through ISerializable: GetObjectData writes the
 * flags and one string that encodes all three lists, and the serialization constructor reads them
 * back, tolerating missing values and logging failures instead of throwing.
 */
using AgentClient.Core.Communication;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.AgentMonitor
{
    [Serializable]
    public class AgentMonitorFilter : ISerializable, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// The three lists are handed out by reference through their properties, so callers edit
        /// them in place; only deserialization replaces the instances.
        /// </summary>
        private List<int> selectedAgents = new List<int>();
        private List<int> selectedGroups = new List<int>();
        private List<int> blackListAgents = new List<int>();
        private bool isSingleGroupSelection;
        private int singleSelectedGroupId;
        private bool isIndividualSelection;
        private bool offlineAgentsVisible;
        private bool isGroupByGroup;
                                
        public event PropertyChangedEventHandler PropertyChanged;

        public AgentMonitorFilter()
        {
        }

        /// <summary>
        /// Any exception is logged; values assigned before it are kept and the rest stay at their
        /// defaults.
        /// </summary>
        public AgentMonitorFilter(SerializationInfo info, StreamingContext context)
        {
            try
            {
                var failSafetySerializationInfo = new FailSafetySerializationInfo(info);
                // The order of these assignments matters because the setters are coupled: if both
                // selection flags were stored true, the later IsSingleGroupSelection assignment
                // clears IsIndividualSelection, and a stored IsGroupByGroup of true forces
                // single-group mode again.
                IsIndividualSelection = failSafetySerializationInfo.GetBoolean("IsIndividualSelection");
                IsSingleGroupSelection = failSafetySerializationInfo.GetBoolean("IsSingleGroupSelection");
                SingleSelectedGroupId = failSafetySerializationInfo.GetInt16("SingleSelectedGroupId");
                // A missing OfflineAgentsVisible value reads as true, so a filter saved without it
                // shows offline agents.
                OfflineAgentsVisible = failSafetySerializationInfo.GetBoolean("OfflineAgentsVisible", true);
                IsGroupByGroup = failSafetySerializationInfo.GetBoolean("IsGroupByGroup");
                // A missing list string reads as empty, which leaves all three lists empty.
                SetSerializedIndividualSelection(failSafetySerializationInfo.GetString("IndividualSelection", string.Empty));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public bool IsIndividualSelection
        {
            get
            {
                return isIndividualSelection;
            }
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged even
                // when the value is unchanged. Turning this on clears single-group selection;
                // turning it off changes nothing else.
                isIndividualSelection = value;
                if (isIndividualSelection)
                    IsSingleGroupSelection = false;

                InvokePropertyChanged("IsIndividualSelection");
            }
        }

        public bool IsSingleGroupSelection
        {
            get
            {
                return isSingleGroupSelection;
            }
            set
            {
                // The guard also ends the mutual calls with IsIndividualSelection: setting this
                // true sets IsIndividualSelection false, and that setter only touches this
                // property when its own new value is true.
                if (isSingleGroupSelection == value)
                    return;

                isSingleGroupSelection = value;
                if (isSingleGroupSelection)
                    IsIndividualSelection = false;

                InvokePropertyChanged("IsSingleGroupSelection");
            }
        }

        public bool IsGroupByGroup
        {
            get { return isGroupByGroup; }
            set
            {
                if (isGroupByGroup != value)
                {
                    isGroupByGroup = value;
                    // Turning grouping on forces single-group selection, which in turn clears
                    // individual selection; turning it off leaves both flags as they are.
                    if (isGroupByGroup)
                    {
                        IsSingleGroupSelection = true;                        
                    }
                    InvokePropertyChanged("IsGroupByGroup");
                }
            }
        }

        public bool OfflineAgentsVisible
        {
            get
            {
                return offlineAgentsVisible;
            }
            set
            {
                if (offlineAgentsVisible == value)
                    return;

                offlineAgentsVisible = value;
                InvokePropertyChanged("OfflineAgentsVisible");
            }
        }

        public List<int> SelectedGroups
        {
            get
            {
                return selectedGroups;
            }
        }

        public List<int> SelectedAgents
        {
            get
            {
                return selectedAgents;
            }
        }

        public List<int> BlackListAgents
        {
            get
            {
                return blackListAgents;
            }
        }

        public int SingleSelectedGroupId
        {
            get
            {
                return singleSelectedGroupId;
            }
            set
            {
                if (singleSelectedGroupId == value)
                    return;

                singleSelectedGroupId = value;
                InvokePropertyChanged("SingleSelectedGroupId");
            }
        }

        /// <summary>
        /// Only the flags and the combined list string are written;
        /// SetSerializedIndividualSelection rebuilds the lists from that string on load.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IsIndividualSelection", IsIndividualSelection);
            info.AddValue("OfflineAgentsVisible", OfflineAgentsVisible);           
            info.AddValue("SingleSelectedGroupId", SingleSelectedGroupId);
            info.AddValue("IsSingleGroupSelection", IsSingleGroupSelection);
            info.AddValue("IsGroupByGroup", IsGroupByGroup);
            info.AddValue("IndividualSelection", GetSerializedIndividualSelection());
        }

        /// <summary>
        /// Each list item is followed by S[2], and the three lists are separated by S[1] in the
        /// order agents, groups, blacklist. For agents 3 and 5, no groups and blacklist 9, the
        /// result is 3, S[2], 5, S[2], S[1], S[1], 9, S[2].
        /// </summary>
        public string GetSerializedIndividualSelection()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(JoinList(selectedAgents, PowerMessage.S[2])).Append(PowerMessage.S[1]);
            builder.Append(JoinList(selectedGroups, PowerMessage.S[2])).Append(PowerMessage.S[1]);
            builder.Append(JoinList(blackListAgents, PowerMessage.S[2]));

            return builder.ToString();
        }

        private static string JoinList(IEnumerable<int> list, char separator)
        {
            StringBuilder builder = new StringBuilder();
            foreach (int item in list)
            {
                // The separator is appended after every item including the last, so a non-empty
                // list always ends with one.
                builder.Append(item.ToString() + separator);
            }
            return builder.ToString();
        }

        private void SetSerializedIndividualSelection(string serialized)
        {
            try
            {
                // An empty string keeps the empty lists created by the field initializers.
                if (serialized == string.Empty)
                    return;

                // Each list gets a new instance before it is filled; if parsing fails partway,
                // lists already rebuilt keep their new values, the others stay as they were, and
                // the error is only logged.
                var dataItems = new DataItems(serialized);

                selectedAgents = new List<int>();
                FillList(selectedAgents, dataItems[0]);

                selectedGroups = new List<int>();
                FillList(selectedGroups, dataItems[1]);

                blackListAgents = new List<int>();
                FillList(blackListAgents, dataItems[2]);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private static void FillList(ICollection<int> list, IEnumerable<DataItems> dataItems)
        {
            foreach (var item in dataItems)
            {
                var id = item.GetInt();
                // Any entry that GetInt reads as 0 is dropped, so an id of 0 is never restored by
                // a round trip.
                if (id != 0)
                    list.Add(id);
            }
        }

        private void InvokePropertyChanged(string propertyName)
        {
            try
            {
                // Handlers are dispatched through ThreadSafe.Invoke, and any exception raised by
                // that dispatch is logged here instead of propagating to the setter that changed
                // the value.
                if (PropertyChanged != null && propertyName != null)
                    ThreadSafe.Invoke(PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public object Clone()
        {
            return CloneManager.Clone(this);
        }
    }
}
