/*
 * Appends work items to the transaction's dynamic XML, holds attached files, and returns that XML
 * as the transaction's string form.
 */
using AgentClient.CrossCutting.Logger;
using System.Collections.Generic;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        public void AddWorkItem(object workitem)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            // Each call appends without checking for duplicates or null.
            this.dynamicXml.workitems.Add(workitem);
        }

        public IEnumerable<TransactionExternalObject> AttachedFiles { set; get; }

        public override string ToString()
        {
            return this.dynamicXml.ToXML();
        }
    }
}
