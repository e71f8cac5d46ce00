/*
 * Searches transactions by a functional field value and caches the functional field contents of
 * each returned transaction. QueryFilteredTransactions posts the search to the history endpoint
 * and builds pickable emails from the response. It then hands the same response to FFContents,
 * which fills functionalFieldValues keyed by transaction uuid. Refresh only raises StartRefresh
 * for its subscribers.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Web.Script.Serialization;


using AgentClient.Core.Communication;

using AgentClient.CrossCutting;

using AgentClient.CrossCutting.Logger;

using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.Ums;

using AgentClient.Core.Ums.XSD;


namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
        /// <summary>
        /// Parsing failures are logged and not rethrown, so transactions handled before the failing
        /// one stay cached while the rest are skipped.
        /// </summary>
        private void FFContents(string response)
        {
            try
            {
                dynamic json = DynamicXml.Parse(response);
                foreach (var item in DynamicXml.GetList(json.transaction))
                {
                    string uuid = item.uuid.ToString();
                    List<FunctionalFieldContents> value = new List<FunctionalFieldContents>();
                    foreach (var items in DynamicXml.GetList(item.functionalfield))
                    {
                        string key = items.uuid.Value.ToString();
                        string valueData = items.value.Value.ToString();
                        value.Add(new FunctionalFieldContents(key, valueData));
                    }

                    // Removing first lets a repeated uuid replace its earlier list, since
                    // Dictionary.Add throws on an existing key.
                    if (functionalFieldValues.ContainsKey(uuid))
                    {
                        functionalFieldValues.Remove(uuid);
                    }

                    functionalFieldValues.Add(uuid, value);
                }
            }
            catch (Exception excFF)
            {
                Logger.ErrorException(excFF, null);
            }
        }

        public List<PickAbleEmail> QueryFilteredTransactions(string FfUuid, string value, int limit = 100)
        {
            List<PickAbleEmail> pickableEmails = null;
            var postData = generatePostdataForSearch(FfUuid, value);
            // The limit goes into the query string, so with the default the URL ends in limit=100.
            string response = emsConnection.Send("getfunctionalfieldshistory?limit=" + limit, RestMethod.POST, postData, null);
            pickableEmails = createPickableEmailList(response);
            FFContents(response);
            return pickableEmails;
        }

        public void Refresh()
        {
            // The null-conditional call does nothing when no handler is subscribed.
            StartRefresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
