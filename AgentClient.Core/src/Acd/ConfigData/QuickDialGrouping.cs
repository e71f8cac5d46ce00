/*
 * Builds the user-defined quick-dial groups and the list of quick dials visible in the contacts
 * register. The constructor filters the custody down to register-visible entries for
 * AllQuickDials, then builds one group per non-empty data row. Each group is resolved against the
 * custody passed in, not the filtered one.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.ConfigData
{
    public class QuickDialGrouping
    {
        private readonly List<QuickDialGroup> quickDialGroups;
        private readonly AcdQuickDialCustody quickDialCustody;

        public QuickDialGrouping(IEnumerable<DataItems> dataItems, AcdQuickDialCustody quickDialCustody)
        {
            quickDialGroups = new List<QuickDialGroup>();
            // Works on a copy from CreateList, so removing entries does not change the caller's
            // custody.
            var listVisibleQuickDials = quickDialCustody.CreateList();
            foreach (var quickDial in quickDialCustody)
            {
                if(!quickDial.RegisterVisible)
                    listVisibleQuickDials.Remove(quickDial);
            }
            this.quickDialCustody = new AcdQuickDialCustody(listVisibleQuickDials);
            foreach (var item in dataItems)
            {
                // Each group is built from the quickDialCustody parameter, so group members are
                // not limited to register-visible entries.
                if (!item.IsEmpty)
                    QuickDialGroups.Add(CreateQuickDialGroup(item, quickDialCustody));
            }
        }

        /// <summary>
        /// The row gives a group name and a list of id rows. Ids are looked up in the custody, and
        /// the result is re-ordered into custody order, so ids 7,3 listed in that order come out as
        /// 3,7 if 3 precedes 7 in the custody. Repeated ids appear only once.
        /// </summary>
        private static QuickDialGroup CreateQuickDialGroup(DataItems dataItems, AcdQuickDialCustody quickDialCustody)
        {
            var groupName = dataItems[0].GetString(string.Empty);
            var acdQuickDialsRaw = new List<AcdQuickDial>();
            foreach (var quickDialDataItems in dataItems[1])
            {
                if (quickDialDataItems.IsEmpty)
                {
                    continue;
                }
                var index = quickDialDataItems[0].GetInt(0);
                var acdQuickDial = quickDialCustody[index];
                acdQuickDialsRaw.Add(acdQuickDial);
            }

            var acdQuickDials = new List<AcdQuickDial>();
            foreach (var quickDial in quickDialCustody)
            {
                if(acdQuickDialsRaw.Contains(quickDial))
                {
                    acdQuickDials.Add(quickDial);
                }
            }
            return new QuickDialGroup(groupName, acdQuickDials);
        }

        /// <summary>
        /// Quick dials grouped by user defined group name
        /// </summary>
        public IList<QuickDialGroup> QuickDialGroups
        {
            get { return quickDialGroups; }
        }

        /// <summary>
        /// All quick dials visible in custom registered custom MyContacts
        /// </summary>
        public List<AcdQuickDial> AllQuickDials => quickDialCustody.CreateList();
    }
}
