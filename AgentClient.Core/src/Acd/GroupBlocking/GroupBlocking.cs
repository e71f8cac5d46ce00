/*
 * Group-blocking messages. GroupBlockArgs builds two id lists as text, and ToString joins them as
 * the blocked list, S[1], then the selected list. GroupBlockListRequest asks for the current lists
 * with the agent id, and GroupBlockListResponse parses the blocked and selected ids plus the
 * minimum and maximum selection counts.
 */
using System.Collections.Generic;
using System.Text;

using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.GroupBlocking
{
    public class GroupBlockArgs
    {
        private readonly StringBuilder joinedSelectedGroupList;
        private readonly StringBuilder joinedBlockedGroupList;

        public GroupBlockArgs()
        {
            joinedSelectedGroupList = new StringBuilder();
            joinedBlockedGroupList = new StringBuilder();
        }

        /// <summary>
        /// A separator S[2] goes in only after the first id, so adding 5 then 9 gives 5, S[2], 9.
        /// </summary>
        public void AddSelectedGroupId(int groupId)
        {
            if (joinedSelectedGroupList.Length > 0)
                joinedSelectedGroupList.Append(PowerMessage.S[2]);

            joinedSelectedGroupList.Append(groupId);
        }

        public void AddBlockedGroupId(int groupId)
        {
            if (joinedBlockedGroupList.Length > 0)
                joinedBlockedGroupList.Append(PowerMessage.S[2]);

            joinedBlockedGroupList.Append(groupId);
        }

        /// <summary>
        /// Counts the characters of both lists only, without the S[1] separator that ToString puts
        /// between them; blocked 3 and 8 plus selected 5 gives 3 + 1 = 4.
        /// </summary>
        public int CurrentLength
        {
            get { return joinedSelectedGroupList.Length + joinedBlockedGroupList.Length; }
        }

        public override string ToString()
        {
            return joinedBlockedGroupList.ToString() + PowerMessage.S[1].ToString() + joinedSelectedGroupList;
        }
    }

    public class GroupBlockListRequest : MessageRequest
    {
        public GroupBlockListRequest(GetId getAgentId) : base(PowerMessageId.AcdGroupBlockingListRequest, getAgentId)
        {
        }
    }

    [PowerMessageAttribute(MessageId = PowerMessageId.AcdGroupBlockingListResponse)]
    public class GroupBlockListResponse : PowerMessage
    {
        private readonly List<int> blockedGroupIds;
        private readonly List<int> selectedGroupIds;
        private readonly int minSelectedGroups;
        private readonly int maxSelectedGroups;

        public GroupBlockListResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data, 0, false);

            blockedGroupIds = new List<int>();
            selectedGroupIds = new List<int>();

            // A zero id is dropped from both lists, so an empty section parsed as 0 adds nothing.
            foreach (DataItems item in dataItems[0])
            {
                var id = item.GetInt();
                if (id != 0)
                    blockedGroupIds.Add(id);
            }

            foreach (DataItems item in dataItems[1])
            {
                var id = item.GetInt();
                if (id != 0)
                    selectedGroupIds.Add(id);
            }

            // Items 2 and 3 hold the minimum and maximum number of selected groups.
            minSelectedGroups = dataItems[2].GetInt(0);
            maxSelectedGroups = dataItems[3].GetInt(0);
        }

        public int MaxSelectedGroups
        {
            get { return maxSelectedGroups; }
        }

        public int MinSelectedGroups
        {
            get { return minSelectedGroups; }
        }

        public IEnumerable<int> BlockedGroupIds
        {
            get { return blockedGroupIds; }
        }

        public IEnumerable<int> SelectedGroupIds
        {
            get { return selectedGroupIds; }
        }
    }
}
