/*
 * Typed custody of ACD groups that allows lookup by group id or by group name through the base
 * Custody indexers.
 */
using System.Collections.Generic;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.GroupData
{
    public class GroupCustody : Custody<AcdGroup>
    {
        public GroupCustody(IEnumerable<AcdGroup> groups)
            : base(groups)
        {
        }

        public AcdGroup this[int groupId]
        {
            get { return base[groupId]; }
        }

        public AcdGroup this[string groupName]
        {
            get { return base[groupName]; }
        }

    }
}
