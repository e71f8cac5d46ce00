/*
 * Finds a work item by uuid in a dynamic XML tree: when the workitem node is a sequence it returns
 * the first match, otherwise it invokes the missing workitems or workitem members and returns the
 * workitem value.
 */
using System.Collections.Generic;
using System.Linq;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Ums.XSD;

namespace AgentClient.Core.Ums
{
    public partial class EmsTransaction
    {
        private DynamicXml GetWorkItemByUuid(dynamic dynamicXml, string uuid)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            if (dynamicXml.workitems != null)
            {
                if (dynamicXml.workitems.workitem is IEnumerable<DynamicXml>)
                {
                    var workitems = (IEnumerable<DynamicXml>)dynamicXml.workitems.workitem;
                    // FirstOrDefault yields null when no element's uuid equals the argument.
                    return workitems.FirstOrDefault(x => ((dynamic)x).uuid == uuid);
                }
            }
            else
            {
                dynamicXml.workitems();
            }

            if (dynamicXml.workitems.workitem == null)
            {
                dynamicXml.workitems.workitem();
            }

            // Also reached when workitem is a single, non-enumerable value, which is returned
            // without its uuid being compared.
            return dynamicXml.workitems.workitem;

        }

    }
}
