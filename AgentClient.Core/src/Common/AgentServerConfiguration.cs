/*
 * Holds a customer connection configuration as one text line. The line carries a layout, the id of
 * the last used download config and a list of ClientInitData entries. The string constructor can
 * strip a URL wrapper and Base64-decode the text, and then Init parses it. Serialize writes the
 * same format back, and GetObjectData stores it Base64-encoded. Entries are looked up by customer
 * or by download hash, and the + operator merges two configurations so that the right-hand one
 * takes precedence.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    [Serializable]
    public class AgentServerConfiguration : ISerializable
    {
        private ServiceProviderLayouts layout;
        private int lastUsedConfigId;
        /// <summary>
        /// Init and the + operator keep each entry's RowIndex equal to its position in this list,
        /// and LastUsedConfig returns that index.
        /// </summary>
        private readonly BindingListEx<ClientInitData> clientInitDataList = new BindingListEx<ClientInitData>();

        /// <summary>
        /// Used only by the + operator, so lastUsedConfigId stays 0 and the list starts empty.
        /// </summary>
        private AgentServerConfiguration(ServiceProviderLayouts layout)
        {
            this.layout = layout;
        }

        public AgentServerConfiguration(string serializedData, bool base64Encoded = false)
        {
            if (base64Encoded)
            {
                try
                {
                    // Example: "x?CP=abc" becomes "abc" before decoding, while a plain Base64
                    // string passes through unchanged.
                    serializedData = CleanupConnectionString(serializedData);

                    serializedData = StringHelper.DecodeBase64(serializedData.Trim(), true);
                }
                catch (Exception)
                {
                    // The exception is rethrown after logging, so construction fails on a string
                    // that cannot be decoded.
                    Logger.Error("Config: '" + serializedData + "'");
                    throw;
                }
            }

            Init(serializedData);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The whole configuration is stored under the single key "data" as the Base64 form of
            // Serialize.
            info.AddValue("data", StringHelper.EncodeBase64(Serialize()));
        }

        public string Serialize()
        {
            // The format is "0;layout;lastUsedConfigId" followed by "|" and one serialized entry
            // per client, for example "0;2;15|a|b". Init does not read the leading 0 back.
            var sb = new StringBuilder("0;" + layout.ToString("d"));
            sb.Append(";" + lastUsedConfigId.ToString("d"));

            foreach (var clientInitData in clientInitDataList)
                sb.Append("|" + ClientInitData.Serialize(clientInitData));

            return sb.ToString();
        }

        private string CleanupConnectionString(string serializedData)
        {
            var result = string.Empty;
            serializedData = serializedData.Trim();
                
            result = ExtractConfigFromUrl(serializedData);

            return result;
        }

        private string ExtractConfigFromUrl(string data)
        {
            var result = string.Empty;

            // Every part before the capture is optional, so the match always succeeds. The greedy
            // ".*\?" drops everything up to the last '?', an optional "CP=", "ECP=" or "EVCP="
            // prefix is dropped next, and group 1 keeps the rest.
            var regex = new Regex(@"(?:.*\?)?(?:(?:EV?)?CP=)?(.*)");
            var match = regex.Match(data);

            result = match.Success ? match.Groups[1].Value : string.Empty;

            return result;
        }

        public void Init(string serializedData)
        {
            // Example: "0;2;15|a|b" gives layout 2, lastUsedConfigId 15 and two entries with
            // RowIndex 0 and 1, each given layout 2. The entries are appended after any already in
            // the list.
            var configLines = serializedData.Split(new[] { '|' });
            var firstLine = new DataItems(configLines[0].Split(new[] { ';' }));
            layout = (ServiceProviderLayouts)firstLine[1].GetInt(1);
            lastUsedConfigId = firstLine[2].GetInt(0);
            
            for (var i = 1; i < configLines.Length; i++)
            {
                var init = ClientInitData.Deserialize(configLines[i]);
                init.Layout = layout;
                init.RowIndex = ClientInitDataList.Count;
                ClientInitDataList.Add(init);
            }
        }
        
        public ServiceProviderLayouts Layout
        {
            get { return layout; }
        }

        public BindingList<ClientInitData> ClientInitDataList
        {
            get { return clientInitDataList; }
        }

        public ClientInitData GetClientInitData(int customerId, int clientDownloadConfigId, string customerName, Service service)
        {
            if (clientInitDataList == null) return null;

            Logger.InfoM($"Customer id={customerId}, Config id={clientDownloadConfigId}, name='{customerName}', service={service}");

            ClientInitData clientInitData = null;

            // The query is deferred, so Count and each FirstOrDefault below scan the list again.
            var matchingCustomerClients = clientInitDataList.Where(config => service == config.Service && customerId == config.CustomerId);

            // With several candidates, a nonzero clientDownloadConfigId is tried first and the
            // customer name second. For example, entries with config ids 3 and 4 and a request for
            // 4 return the second entry. If neither matches, the result is null even though
            // candidates exist.
            if (matchingCustomerClients.Count() > 1)
            {
                if (clientDownloadConfigId != 0)
                {
                    clientInitData = matchingCustomerClients.FirstOrDefault(config => clientDownloadConfigId == config.ClientDownloadConfigId);
                }

                if (clientInitData == null)
                {
                    clientInitData = matchingCustomerClients.FirstOrDefault(config => customerName == config.CustomerName);
                }
            }
            else
            {
                // With zero or one candidate, that candidate or null is returned without checking
                // config id or name.
                clientInitData = matchingCustomerClients.FirstOrDefault();
            }

            return clientInitData;
        }

        public ClientInitData GetClientInitData(string downloadHash, Service service)
        {
            foreach (var clientInitData in clientInitDataList)
            {
                if (service == clientInitData.Service && downloadHash == clientInitData.DownloadHash)
                    return clientInitData;
            }

            return null;
        }

        public int LastUsedConfigId
        {
            get { return lastUsedConfigId; }
            set { lastUsedConfigId = value; }
        }

        /// <summary>
        /// Maps lastUsedConfigId to the RowIndex of the entry with that ClientDownloadConfigId.
        /// When none matches it returns 0, the same value as the first row.
        /// </summary>
        public int LastUsedConfig
        {
            get
            {
                var lastUsedConfigIndex = 0;

                if (clientInitDataList != null)
                {
                    var lastUsedConfig = clientInitDataList.FirstOrDefault(x => x.ClientDownloadConfigId == lastUsedConfigId);
                    lastUsedConfigIndex = lastUsedConfig == null ? 0 : lastUsedConfig.RowIndex;
                }

                return lastUsedConfigIndex;
            }
        }

        /// <summary>
        /// Entries are keyed by the customer id in decimal followed by the customer name, and
        /// config2's entries overwrite config1's entries with the same key. The result takes
        /// config2's layout and leaves lastUsedConfigId at 0. It shares the entry objects with the
        /// inputs, so renumbering RowIndex also changes them there.
        /// </summary>
        public static AgentServerConfiguration operator +(AgentServerConfiguration config1, AgentServerConfiguration config2)
        {
            if (config2 == null) return config1;
            if (config1 == null) return config2;

            //Config2 gewinnt
            var combinedCustomers = new System.Collections.Generic.Dictionary<string, ClientInitData>();
            var result = new AgentServerConfiguration(config2.Layout);

            foreach (var init in config1.clientInitDataList)
                combinedCustomers[init.CustomerId.ToString("d") + init.CustomerName] = init;

            foreach (var init in config2.clientInitDataList)
                combinedCustomers[init.CustomerId.ToString("d") + init.CustomerName] = init;

            result.clientInitDataList.AddRange(combinedCustomers.Values);

            for (var i = 0; i < result.clientInitDataList.Count; i++)
            {
                result.clientInitDataList[i].RowIndex = i;
            }

            return result;
        }
    }
}
