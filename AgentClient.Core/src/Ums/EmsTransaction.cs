#region Using directives

using AgentClient.Core.Acd;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.XSD;
using System;
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;

using System.Net.Mail;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using AgentClient.Core.Common;
using Newtonsoft.Json.Linq;

#endregion

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        public const string TransactionVersion = "1.0";

        readonly WorkitemEMailHeaders incomingWorkitemEMailHeaders;        

        EmsInfo emsInfo;
        readonly dynamic dynamicXml;

        readonly GroupSummary groups;
        dynamic workitem;

        Dictionary<string, TransactionExternalObject> externalObjects;

        List<AuditTrailItem> auditTrailItems;

        SourceIdentifier sourceIdentifier;        

        List<EmsTransactionNote> noteItems;

        List<Classificator> classificators;

        Classificator currentClassificator;

        const string ChatColorIn = "#138C31";
        const string ChatColorOut = "#AF1313";

        bool isNewMail = false;

        StandingDataEntry currentStandingData;

        public EmsTransaction(AcdAgent agent, AcdGroup group)
        {
            string uuid = Guid.NewGuid().ToString();
            // A new case knows only the given group, which is passed as both lists.
            GroupSummary groupSummary = new GroupSummary(new List<AcdGroup> { group }, new List<AcdGroup> { group }, 0);                         

            dynamicXml = DynamicXml.CreateNewTransaction(uuid, agent, group);

            isNewMail = true;

            groups = groupSummary;
        }

        public EmsTransaction(DynamicXml dynamicXml, GroupSummary groups, EmsInfo emsInfo, bool isNewMail)
        {
            this.emsInfo = emsInfo;            
            this.dynamicXml = dynamicXml;
            string transactionVersion = this.dynamicXml.version;
            this.isNewMail = isNewMail;


            Logger.Info("Transaction version = {0}", transactionVersion );

            this.groups = groups;

            // The constructor works on the last work item taken from outside, and the headers,
            // audit trail, notes, data fields and classification below are all built from it, so
            // this call must come first.
            workitem = GetLastWorkItemFromExtern(dynamicXml);
            incomingWorkitemEMailHeaders = new WorkitemEMailHeaders(workitem);

            CreateAuditTrail();
            CreateNotes();
            CreateDataFields();
            CreateClassification();
           
        }

        /// <summary>
        /// Switches to the newest work item of the document and drops the cached external objects,
        /// since they were built for the item used until now.
        /// </summary>
        public void UseLast()
        {
            workitem = GetLastWorkItem(dynamicXml);
            externalObjects = null;                     
        }

        public string GetUuid()
        {
            string uuid = dynamicXml.uuid;
            return uuid;
        }

        /// <summary>
        /// The last work item is looked up again on every read, so it may differ from the item in
        /// use after UseLast or before it.
        /// </summary>
        public string LastWorkitemUuid
        {
            get
            {
                dynamic lastWorkItem = GetLastWorkItem(dynamicXml);

                return lastWorkItem.uuid;
            }
        }

        /// <summary>
        /// Set when the whole transaction, not only its newest work item, has to be posted.
        /// </summary>
        public bool SendComplete { get; set; }

        public bool IsNewMail => isNewMail;

        public StandingDataEntry CurrentStandingData
        {
            get { return currentStandingData; }
            set { currentStandingData = value; }
        }

        /// <summary>
        /// A transaction the agent started himself, not yet known to the server.
        /// </summary>
        public static bool IsNewTransaction(EmsTransaction transaction)
        {
            return transaction != null && transaction.isNewMail;
        }

        /// <summary>
        /// Reads a time of the transaction document: Unix seconds (e.g. "86400" gives 1970-01-02 00:00 UTC)
        /// or a date text such as a mail's Date header, given as UTC.
        /// </summary>
        public static DateTime GetTransactionDateTime(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            long seconds;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
            {
                return DateTime.SpecifyKind(DateTimeExtensions.FromUnixTimestamp(seconds), DateTimeKind.Utc);
            }

            return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture).UtcDateTime;
        }

        /// <summary>
        /// Removes the work items that hold nothing, as left by looking up a work item the document did not have.
        /// </summary>
        public void ClearEmptyWorkItem()
        {
            foreach (XElement item in ((IEnumerable<XElement>)dynamicXml.XPath("workitems/workitem")).ToList())
            {
                if (!item.HasElements && !item.HasAttributes && string.IsNullOrEmpty(item.Value))
                {
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Takes the source identifier (sender address and signature) the server answered with.
        /// Returns whether it differs from the one held before.
        /// </summary>
        public bool AddSourceIdentifier(string response)
        {
            if (string.IsNullOrEmpty(response))
            {
                return false;
            }

            JToken token = JToken.Parse(response);
            if (token is JArray)
            {
                token = token.First;
            }

            if (token == null)
            {
                return false;
            }

            var identifier = new SourceIdentifier(token);
            bool changed = sourceIdentifier == null || sourceIdentifier.Uuid != identifier.Uuid;
            sourceIdentifier = identifier;
            return changed;
        }

        /// <summary>
        /// A copy built from this transaction's document, so work on one does not change the other.
        /// </summary>
        public EmsTransaction Clone()
        {
            return new EmsTransaction(DynamicXml.Parse(ToString()), groups, emsInfo, isNewMail)
            {
                CurrentStandingData = currentStandingData,
                SourceIdentifier = sourceIdentifier,
                SendComplete = SendComplete
            };
        }

        public string HtmlText
        {
            get
            {
                string emailText = GetText(workitem, "text/html");

                // An empty HTML part counts as missing, so the plain text is returned in its
                // place.
                if (string.IsNullOrEmpty(emailText))

                    emailText = GetPlainText(workitem);

                return emailText;
            }
            // The setter always writes the "text/html" part, even when the getter returned plain
            // text.
            set
            {
                SetText(workitem, "text/html", value);
            }
        }
    }
}
