/*
 * Converts messages between the delimited DataItems text form and a JSON envelope of Type,
 * Version, Id, Flags and Data. Incoming JSON goes through the JObject constructor, which flattens
 * the nested Data arrays into separator-joined text through MakeDataItems. Outgoing messages go
 * through the OutgoingMessage constructor and GetData, which rebuild nested lists from DataItems
 * through MakeDataItemsJsonString and RemoveText, adding a session key first when one is required.
 */
using AgentClient.Core.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AgentClient.Core.Communication
{
    public class JsonMessage
    {
        private readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
        {
            StringEscapeHandling = StringEscapeHandling.EscapeHtml
        };

        public JsonMessage(JObject jObject)
        {
            // A null object leaves every property at its default and DataItem null; GetData then
            // writes an empty string for Data.
            if (jObject == null)
            {
                return;
            }

            this.Type = jObject["Type"].Value<uint>();
            this.Version = jObject["Version"].Value<int>();
            this.Id = jObject["Id"].Value<uint>();
            this.Flags = jObject["Flags"].Value<uint>();
            this.Data = jObject["Data"];
            // MakeDataItems ends each level with a separator, so the last character is cut. For
            // example, ["a","b"] gives a S[1] b S[1], which becomes a S[1] b.
            string dataItemString = MakeDataItems(this.Data);
            if (dataItemString.Length > 0)
            {
                dataItemString = dataItemString.Substring(0, dataItemString.Length - 1);
            }

            this.DataItem = new DataItems(dataItemString);
        }

        public JsonMessage(OutgoingMessage message)
        {
            this.Type = (uint)message.Id;
            this.Id = (uint)message.TransactionId;
            this.SessionKeyRequired = message.SessionKeyRequired;
            this.DataItem = new DataItems(message.Data);
            // Version is fixed at 23 for every outgoing message.
            this.Version = 23;

            // Only the HandShake option is carried over, and the combined value is narrowed to
            // ushort before being stored.
            Options flags = 0;
            if (message.Handshake)
            {
                flags |= Options.HandShake;
            }

            this.Flags = (ushort)flags;
        }

        public uint Type { get; set; }

        public int Version { get; set; }

        public uint Id { get; set; }

        public uint Flags { get; set; }

        public bool SessionKeyRequired { get; set; }

        private JToken Data { get; set; }

        public DataItems DataItem { get; set; }

        public string GetData(string sessionKey)
        {
            JObject jObject = new JObject();
            jObject["Type"] = this.Type;
            jObject["Version"] = this.Version;
            jObject["Id"] = this.Id;
            jObject["Flags"] = this.Flags;
            // Data becomes a nested list, or an empty string when DataItem is null.
            jObject["Data"] = JToken.FromObject(this.MakeDataItemsJsonString(this.DataItem, 0, sessionKey));
            return Regex.Unescape(JsonConvert.SerializeObject(jObject)); ;
        }

        /// <summary>
        /// Walks a JSON array recursively. Each leaf's string value is appended, or nothing for an
        /// empty array, followed by the separator for its depth: S[1] at the top and S[2] one level
        /// down. Nested results lose their last separator before the parent appends its own. For
        /// example, ["a",["b","c"]] gives a S[1] b S[2] c S[1].
        /// </summary>
        private string MakeDataItems(JToken data, uint level = 0)
        {
            StringBuilder returnString = new StringBuilder();
            foreach (JToken item in data)
            {
                if (item.Children().Count() == 0)
                {
                    returnString.Append(item.Type == JTokenType.Array ? string.Empty : item.Value<string>());
                }
                else
                {
                    string tmp = this.MakeDataItems(item, level + 1);
                    tmp = tmp.Substring(0, tmp.Length - 1);
                    returnString.Append(tmp);
                }

                returnString.Append(PowerMessage.S[level + 1]);
            }

            return returnString.ToString();
        }

        /// <summary>
        /// Turns DataItems back into nested lists. Items with a count of one become strings,
        /// JSON-encoded and stripped of their quotes by RemoveText, and empty values become empty
        /// strings. Larger items recurse one level down. The session key is added first only at the
        /// top level, because recursive calls pass no key.
        /// </summary>
        private object MakeDataItemsJsonString(DataItems items, uint level = 0, string sessionKey = null)
        {
            System.Collections.Generic.List<object> jArray = new System.Collections.Generic.List<object>();
            if (items == null)
            {
                return string.Empty;
            }

            if (sessionKey != null && this.SessionKeyRequired)
            {
                jArray.Add(sessionKey);
            }

            bool addObject = true;
            foreach (DataItems item in items)
            {
                if (item.Count == 1)
                {
                    var dataItemAsStringValue = item.GetString(string.Empty);
                    if (!string.IsNullOrEmpty(dataItemAsStringValue))
                    {
                        jArray.Add(this.RemoveText(JsonConvert.SerializeObject(dataItemAsStringValue, this.jsonSerializerSettings)));
                    }
                    else
                    {
                        jArray.Add(string.Empty);
                    }
                }
                else
                {
                    jArray.Add(this.MakeDataItemsJsonString(item, level + 1));
                    addObject = false;
                }
            }

            // When this level held a nested group, a trailing empty string is dropped, so [x,
            // group, ""] becomes [x, group]. A trailing group is kept, because its ToString is not
            // empty.
            if (!addObject && jArray.Last() != null && string.IsNullOrEmpty(jArray.Last().ToString()?.Trim()))
            {
                jArray.RemoveAt(jArray.Count - 1);
            }
            
            return jArray;
        }

        private string RemoveText(string text)
        {
            if (text.Length >= 2 && text[0] == '\"' && text[0] == text[text.Length - 1])
            {
                text = text.Remove(text.Length - 1);
                text = text.Remove(0, 1);
            }

            return text;
        }
    }
}
