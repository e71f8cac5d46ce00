/*
 * Message and data types for ACD switching and functional fields. ForceSwitchToACD is an incoming
 * message, and ForceSwitchToACDReceived acknowledges it with a success flag. FunctionalFieldsSet
 * parses an XML REST response into FunctionalField objects at construction. It then offers lookups
 * by uuid or column name and enumeration over the parsed fields. FunctionalFieldContents pairs a
 * field uuid with a value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd
{
    [PowerMessage(MessageId = PowerMessageId.ForceSwitchToACD)]
    public class ForceSwitchToACD : PowerMessage
    {
        public ForceSwitchToACD(PowerHeader header, string data) : base(header)
        {
        }
    }
    public class ForceSwitchToACDReceived : Commands.AcdCommand
    {
        private readonly bool success;

        internal ForceSwitchToACDReceived(GetId agentId, bool success) : base(PowerMessageId.ForceSwitchToACDReceived, agentId)
        {
            this.success = success;
        }
        /// <summary>
        /// The acknowledgment parameter is "1" on success and "0" otherwise.
        /// </summary>
        protected override string CommandParameter => success ? "1" : "0";
    }

    public class FunctionalFieldsSet : IEnumerable
    {
        /// <summary>
        /// Holds the raw XML so that parsing can read it after construction.
        /// </summary>
        private string OriginalXml { get; set; }

        public string VersionString { get; set; }
        public List<FunctionalField> Fields { get; set; }
        public FunctionalFieldsSet(string xml)
        {
            Fields = new List<FunctionalField>();
            OriginalXml = xml;
            parseRestResponse();
        }

        public FunctionalField FindFieldByUuid(string uuid)
        {
            FunctionalField outField = null;
            // The loop has no break, so the last field with a matching uuid wins; null means no
            // field matched.
            foreach (FunctionalField ff in Fields)
            {
                if (ff.Uuid.Equals(uuid))
                {
                    outField = ff;
                }
            }
            return outField;
        }


        public string GetUuidOf(string name)
        {
            string uuid = null;
            // Returns the uuid of the first field whose ColumnName equals the name exactly,
            // comparing by case. Fields with no column name are skipped, and null means no field
            // matched.
            if (Fields != null)
            {
                foreach (FunctionalField ff in Fields)
                {
                    if (ff.ColumnName != null  && ff.ColumnName.Equals(name))
                    {
                        uuid = ff.Uuid;
                        break;
                    }
                }
            }
            return uuid;
        }


        //Parse the RESTful response into the functional fields
        private void parseRestResponse()
        {
            //parse XML stuff and call methods to fill data structures
            XmlDocument xDoc = new XmlDocument();
            try
            {
                // Expects a functional_fields root with a version attribute. Each functional_field
                // child carries uuid, customerId and ppid attributes and name and isActive child
                // elements.
                xDoc.LoadXml( OriginalXml );
                VersionString = xDoc.SelectSingleNode("functional_fields").Attributes["version"].InnerText;
                XmlNodeList functionalFieldsNodes = xDoc.SelectNodes("functional_fields/functional_field");
                foreach (XmlNode ffNode in functionalFieldsNodes)
                {
                    FunctionalField ff = new FunctionalField();

                    ff.Uuid = ffNode.Attributes["uuid"].InnerText;
                    // Int32.Parse and bool.Parse throw on malformed values. The catch below then
                    // ends parsing, keeping only the fields added before the failure.
                    ff.CustomerId = Int32.Parse(ffNode.Attributes["customerId"].InnerText);
                    ff.Ppid = Int32.Parse(ffNode.Attributes["ppid"].InnerText);
                    ff.Name = ffNode.SelectSingleNode("name").InnerText;
                    ff.isActive = bool.Parse(ffNode.SelectSingleNode("isActive").InnerText);
                    // ColumnName is never set while parsing, so GetEmptyColumnName returns every
                    // parsed field until column names are assigned elsewhere.
                    Fields.Add(ff);

                }
            }
            catch (Exception e)
            {
                Logger.ErrorException("While parsing REST response for Functional Fields", e);
            }
        }


        public IEnumerator GetEnumerator()
        {
            return Fields.GetEnumerator();
        }

        public IList GetEmptyColumnName()
        {
            return Fields.Where(x => string.IsNullOrEmpty(x.ColumnName)).ToList();
        }
    }

    public class FunctionalField
    {
        public string Uuid { get; set; }
        public int CustomerId { get; set; }
        public int Ppid { get; set; }
        public string Name { get; set; }
        public bool isActive { get; set; }
        public string ColumnName { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class FunctionalFieldContents
    {
        public string Uuid { get; set; }
        public string Value { get; set; }

        public FunctionalFieldContents(string uuid, string value)
        {
            Uuid = uuid;
            Value = value;
        }
    }
}
