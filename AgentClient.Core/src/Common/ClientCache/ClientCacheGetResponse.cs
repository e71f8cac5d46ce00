/*
 * Parses the server's client-cache reply into the agent id and a dictionary of ClientCacheItems
 * keyed by name. Parse errors are logged, and the fields keep whatever was filled in before the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common.ClientCache
{
    [PowerMessage(MessageId = PowerMessageId.ClientCacheGetResponse)]
    public class ClientCacheGetResponse : PowerMessage
    {
        private readonly Dictionary<string, ClientCacheItem> clientCacheItems;
        public ClientCacheGetResponse(PowerHeader header, string data)
            : base(header)
        {
            try
            {
                var dataItems = new DataItems(data);
                AgentId = dataItems[0].GetInt();
                // If DataItems or the agent-id read throws first, this is never assigned and
                // ClientCacheItems returns null.
                clientCacheItems = new Dictionary<string, ClientCacheItem>();
                foreach (var t in dataItems[1])
                {
                    // Records with fewer than two fields are skipped.
                    if (t.Count < 2)
                    {
                        continue;
                    }
                    var clientCacheItem = new ClientCacheItem();
                    clientCacheItem.Name = t[0].GetString();
                    clientCacheItem.TimeStamp = t[1].GetDateTime();
                    clientCacheItem.SerializedSetting = t[2].GetString();
                    // A repeated name throws in Add; the catch then leaves only the items added
                    // before it, and later records are lost.
                    clientCacheItems.Add(clientCacheItem.Name, clientCacheItem);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public int AgentId { get; set; }

        public Dictionary<string, ClientCacheItem> ClientCacheItems
        {
            get { return clientCacheItems; }
        }

        #region Overrides

        internal override string GetLogAbleData(string data)
        {
            // The full raw data is logged unchanged.
            return data;
        }

        #endregion
    }

}
