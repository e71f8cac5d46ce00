using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.RemoteAgent
{
	/// <summary>
	/// The clients connected to the server: the time of the data, then one entry a client holding
	/// its agent record and its connections.
	/// </summary>
	[PowerMessage(MessageId = PowerMessageId.ConnectedClientsResponse)]
	public class ConnectedClientsResponse : PowerMessage
    {
        private readonly List<ConnectedClientItem> clientItems = new List<ConnectedClientItem>();

        public ConnectedClientsResponse(PowerHeader header, string data)
            : base(header)
        {
            var items = new DataItems(data);
            // Status times are shifted by the difference between this clock and the data time.
            DateTime dataTopicality = items[0].GetDateTime(DateTime.Now);
            foreach (DataItems item in items[1])
            {
                if (item.IsEmpty)
                {
                    continue;
                }

                this.clientItems.Add(ConnectedClientItem.CreateConnectedClientItem(item, dataTopicality));
            }
        }

        public List<ConnectedClientItem> ClientItems
        {
            get { return this.clientItems; }
        }
    }
}
