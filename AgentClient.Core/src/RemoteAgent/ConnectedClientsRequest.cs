using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.RemoteAgent
{
	/// <summary>
	/// Asks the server for the clients connected now; the answer is a ConnectedClientsResponse.
	/// </summary>
	public class ConnectedClientsRequest : Command
    {
        private readonly int groupId;
        private readonly bool ownGroupsOnly;

        internal ConnectedClientsRequest(GetId agentId, int groupId, bool ownGroupsOnly)
            : base(PowerMessageId.ConnectedClientsRequest, agentId)
        {
            this.groupId = groupId;
            this.ownGroupsOnly = ownGroupsOnly;
        }

        protected override string CommandParameter
        {
            get { return Convert(this.groupId) + PowerMessage.S[1] + Convert(this.ownGroupsOnly); }
        }
    }
}
