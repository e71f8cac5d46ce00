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
using AgentClient.Core.Ums.XSD.UserInterface;
using AgentClient.Core.Acd.Api;

using System.Net.Mail;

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
