using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.RemoteAgent
{
    /// <summary>
    /// Asks the server for the clients connected now; the parameters follow the agent id.
    /// </summary>
    public class ConnectedClientsRequest : Command
    {
        private readonly int groupId;
        private readonly bool includeOffline;

        public ConnectedClientsRequest(GetId agentId, int groupId, bool includeOffline)
            : base(PowerMessageId.ConnectedClientsRequest, agentId)
        {
            this.groupId = groupId;
            this.includeOffline = includeOffline;
        }

        protected override string CommandParameter
        {
            get { return Convert(groupId) + S[1] + Convert(includeOffline); }
        }
    }

    /// <summary>
    /// Item 0 is the time of the data, item 1 the list of clients: each one its agent record and
    /// its connections.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.ConnectedClientsResponse)]
    public class ConnectedClientsResponse : PowerMessage
    {
        private readonly List<ConnectedClientItem> clientItems = new List<ConnectedClientItem>();

        public ConnectedClientsResponse(PowerHeader header, string data)
            : base(header)
        {
            var items = new DataItems(data);
            DateTime dataTopicality = items[0].GetDateTime(DateTime.Now);
            foreach (DataItems item in items[1])
            {
                if (!item.IsEmpty)
                    clientItems.Add(ConnectedClientItem.CreateConnectedClientItem(item, dataTopicality));
            }
        }

        public List<ConnectedClientItem> ClientItems
        {
            get { return clientItems; }
        }
    }
}
