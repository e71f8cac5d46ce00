/*
 * Splits a customer's quick dials into two custodies. All holds every entry, and InAllGroups holds
 * those flagged for all groups plus group-type entries (negative ids).
 */
using System.Collections.Generic;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.ConfigData
{
    public class AcdQuickDialSummary
    {
        /// <summary>
        /// Both custodies start empty so callers never meet null lists.
        /// </summary>
        public AcdQuickDialSummary()
        {
            All = new AcdQuickDialCustody(new List<AcdQuickDial>());
            InAllGroups = new AcdQuickDialCustody(new List<AcdQuickDial>());
        }

        /// <summary>
        /// The input is enumerated once by the All custody and once more here, so it must yield the
        /// same items both times.
        /// </summary>
        public AcdQuickDialSummary(IEnumerable<AcdQuickDial> allCustomerQuickDials)
        {
            All = new AcdQuickDialCustody(allCustomerQuickDials);

            var inAllGroupList = new List<AcdQuickDial>();
            foreach (var quickDial in allCustomerQuickDials)
            {
                // An entry qualifies through either condition; for example, id -2 with AllGroups
                // false is still included because it is a group type.
                if (quickDial.AllGroups || quickDial.QuickDialType == AcdQuickDialNumberType.Group)
                {
                    inAllGroupList.Add(quickDial);
                }
            }

            InAllGroups = new AcdQuickDialCustody(inAllGroupList);
        }

        public AcdQuickDialCustody All { get; set; }

        public AcdQuickDialCustody InAllGroups { get; set; }
    }
}
