/*
 * Turns raw group records from the server into a summary of all groups, the agent's assigned
 * groups and the default group. The factory reads each record by position and resolves its cost
 * center ids against the overall cost center custody. Records that are short or that fail to parse
 * are skipped instead of stopping the whole load. GroupSummary then serves lookups by id, and
 * GetGroupType maps a possibly negative id to a channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.GroupData
{
    public class GroupSummary
    {
        public GroupSummary(IEnumerable<AcdGroup> allGroups, IEnumerable<AcdGroup> assignedGroups, int defaultGroupId)
        {
            All = new GroupCustody(allGroups);
            Assigned = new GroupCustody(assignedGroups);
            // The default group is looked up among all groups, not only the assigned ones.
            DefaultGroup = All[defaultGroupId];
        }

        public GroupCustody All { get; private set; }
        public GroupCustody Assigned { get; protected set; }
        public AcdGroup DefaultGroup { get; private set; }

        public AcdChannel GetGroupType(int id)
        {
            // A negative id is folded to its positive value, so -12 looks up group 12. An id not
            // found among all groups falls back to EmailOut.
            if (id < 0)
                id= 0 - id;
            return All.ContainsKey(id) ? All[id].GroupAcdChannel : AcdChannel.EmailOut;
        }
    }

    public static class GroupSummaryFactory
    {
        public static GroupSummary Create(IEnumerable<DataItems> groupDataItems, int standardGroupId,
                                          CostCenterCustody allCostCenters)
        {
            List<AcdGroup> allGroups = new List<AcdGroup>();
            List<AcdGroup> assignedGroups = new List<AcdGroup>();
            foreach (DataItems groupDataItem in groupDataItems)
            {
                try 
                {
                    // Records with fewer than 8 items are skipped without logging.
                    if (groupDataItem.Count < 8) 
                    { 
                        continue; 
                    }
                    int id = groupDataItem[0].GetInt();
                    string name = groupDataItem[1].GetString();
                    bool isMember = groupDataItem[2].GetBool();
                    bool costCenterNecessary = groupDataItem[3].GetBool();
                    int standardCostCenterId = groupDataItem[4].GetInt();
                    // Item 5 is itself a list of cost center ids, each resolved against
                    // allCostCenters.
                    CostCenterCustody costCenters = CreateCostCenterCustody(groupDataItem[5], costCenterNecessary,
                                                                             standardCostCenterId, allCostCenters);
                    // The integer is cast without a range check, so an unknown value passes
                    // through as an undefined AcdChannel.
                    AcdChannel groupAcdChannel = (AcdChannel)groupDataItem[6].GetInt();
                    string quickPhoneNumber = groupDataItem[8].GetString();
                    // "0" stands for no quick-dial number; it becomes empty so that QuickDialAble
                    // is false.
                    if (quickPhoneNumber == "0")
                        quickPhoneNumber = string.Empty;
                    // Aus Kompatibilität ist Element Index 7 vorbelegt 
                    AcdGroup group = new AcdGroup(id, name, groupAcdChannel, quickPhoneNumber, costCenters);
                    allGroups.Add(group);
                    // A member group goes into both lists as the same instance.
                    if(isMember)
                        assignedGroups.Add(group);
                }
                catch (Exception ex) 
                { 
                    // Any exception while reading a record is logged, and only that record is
                    // dropped; the remaining groups still load.
                    Logger.ErrorException(ex); 
                }
            }
            return new GroupSummary(allGroups, assignedGroups, standardGroupId);
        }

        private static CostCenterCustody CreateCostCenterCustody(IEnumerable<DataItems> detailItems, bool costCenterNecessary,
                                                              int standardCostCenterId, CostCenterCustody costCentersOverview)
        {
            List<CostCenter> costCenters = new List<CostCenter>();
            foreach (DataItems costCenterItem in detailItems)
            {
                try
                {
                    int costCenterId = costCenterItem.GetInt();
                    // A null result from the overall custody is left out of the group's list.
                    CostCenter costCenter = costCentersOverview[costCenterId];
                    if (costCenter != null)
                        costCenters.Add(costCenter);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
            // The standard cost center is resolved from the overall custody, not from the group's
            // own list, so it need not be among the group's cost centers.
            return new CostCenterCustody(costCenters, costCenterNecessary, costCentersOverview[standardCostCenterId]);
        }

    }
}
