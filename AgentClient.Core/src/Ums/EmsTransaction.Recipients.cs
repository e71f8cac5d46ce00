/*
 * Reads recipient data for one work item of the transaction, picked by its uuid in dynamicXml and
 * wrapped in WorkitemEMailHeaders. Each lookup method catches every exception, logs it and returns
 * an empty string, so callers cannot tell a failure from a work item with no recipients.
 * CcAddresses and BccAddresses instead read the class-level incomingWorkitemEMailHeaders, not any
 * work item looked up here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.CrossCutting;
using Logger = AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        public string GetToAddressesByUuid(string workitemUuid)
        {
            try
            {
                var incomingWorkitem = GetWorkItemByUuid(dynamicXml, workitemUuid);
                 // This local hides the class member of the same name, so lookups here never
                 // change what CcAddresses or BccAddresses return.
                 var incomingWorkitemEMailHeaders = new WorkitemEMailHeaders(incomingWorkitem);
                // The channel test is exact and case-sensitive: "sms" returns ToPhonenumber, while
                // "SMS" or "email" return ToAddresses.
                return incomingWorkitem.channel == "fax" || incomingWorkitem.channel == "letter" || incomingWorkitem.channel == "sms" ? incomingWorkitemEMailHeaders.ToPhonenumber : incomingWorkitemEMailHeaders.ToAddresses;
            }
            catch (Exception ex)
            {

                Logger.Logger.ErrorException(ex, null);
                return string.Empty;
            }
          
        }
        public string CcAddresses
        {
            get { return incomingWorkitemEMailHeaders.CcAddresses; }
        }
        public string BccAddresses
        { get { return incomingWorkitemEMailHeaders.BccAddresses; } }
        public string GetBccAddressesByUuid(string workitemUuid)
        {
            try
            {
               
            var incomingWorkitem = GetWorkItemByUuid(dynamicXml, workitemUuid);
            var incomingWorkitemEMailHeaders = new WorkitemEMailHeaders(incomingWorkitem);

            return incomingWorkitemEMailHeaders.BccAddresses;
            }
            catch (Exception ex)
            {

                Logger.Logger.ErrorException(ex, null);
                return string.Empty;
            }
        }
        public string GetCcAddressesByUuid(string workitemUuid)
        {
            try
            {
                var incomingWorkitem = GetWorkItemByUuid(dynamicXml, workitemUuid);
                var incomingWorkitemEMailHeaders = new WorkitemEMailHeaders(incomingWorkitem);
                return incomingWorkitemEMailHeaders.CcAddresses;
            }
            catch (Exception ex)
            {

                Logger.Logger.ErrorException(ex, null);
                return string.Empty;
            }
        }

        public string InputName
        {
            get
            {
                // An audit item named "entry" must exist; with none, FirstOrDefault yields null
                // and reading NameofType throws.
                return AuditTrail.FirstOrDefault(x => x.Name == "entry").NameofType;
            }
        }

        public List<AuditTrailItem> AuditTrail
        {
            get
            {
                // Returns the list itself, so changes made by callers alter this transaction's
                // audit trail.
                return auditTrailItems;
            }
        }
    }
}
