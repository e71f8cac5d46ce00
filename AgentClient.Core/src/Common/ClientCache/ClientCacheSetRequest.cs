/*
 * Sends the whole client cache to the server in one message. The message holds the agent id, S[1],
 * then one record per item: name, timestamp and setting separated by S[3], each record ending with
 * S[2]. Completion is reported to the callback through AsyncResultHandshake.
 */
using System;
using System.Text;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common.ClientCache
{
    public class ClientCacheSetRequest : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly ClientCache clientCache;

        public ClientCacheSetRequest(GetId getAgentId, ClientCache clientCache, AsyncCallback callback)
            : base(PowerMessageId.ClientCacheSetRequest, new AsyncResultHandshake(callback))
        {
            this.getAgentId = getAgentId;
            this.clientCache = clientCache;
        }

        public override string Data
        {
            // The agent id and the item contents are read each time Data is built, not at
            // construction.
            get { return getAgentId.Invoke().ToString("d") + Communication.OutgoingMessage.S[1] + SerializeContent(clientCache); }
        }

        private static string SerializeContent(ClientCache clientCache)
        {
            try
            {
                var sb = new StringBuilder();
                // This enumerates a copy, so Save calls during serialization do not break the
                // loop.
                foreach (var item in clientCache.ClientCacheItems.Values)
                {
                    Logger.Debug("SerializeContent {0}, {1} Bytes", item.Name, item.SerializedSetting.Length);
                    // The timestamp uses a 24-hour, unpadded hour, e.g. "9:05:07" for the time
                    // part.
                    sb.Append(item.Name + Communication.OutgoingMessage.S[3] +
                              item.TimeStamp.ToString("yyyy.MM.dd H:mm:ss") + Communication.OutgoingMessage.S[3] +
                              item.SerializedSetting + Communication.OutgoingMessage.S[2]);
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                // On failure the message still goes out, carrying only the id and the S[1]
                // separator.
                return string.Empty;
            }
        }

        #region Overrides

        internal override string GetLogAbleData(string data)
        {
            // Only the item count is logged, not the possibly large serialized settings.
            return string.Format("ClientCacheSetResponse Contains {0} ClientCacheItems", clientCache.ClientCacheItems.Count);
        }

        #endregion
    }
}
