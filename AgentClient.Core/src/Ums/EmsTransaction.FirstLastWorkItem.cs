/*
 * Reads the first or last workitem under a dynamic XML tree's workitems node, where workitem may
 * be one DynamicXml node or a collection of them.
 */
using AgentClient.Core.Ums.XSD;
using System.Linq;
using Timer = System.Timers.Timer;
using AgentClient.CrossCutting.Logger;
using System.Collections.Generic;
using static AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.Core.Ums
{    
	public partial class EmsTransaction
    {
        private DynamicXml GetLastWorkItem(dynamic dynamicXml)
        {
            Debug("#{0} {1}", 404, GetMyFullName());
            if (dynamicXml.workitems != null)
            {
                if (dynamicXml.workitems.workitem is IEnumerable<DynamicXml>)
                {
                    // LastOrDefault returns null when the collection is empty.
                    return ((IEnumerable<DynamicXml>)dynamicXml.workitems.workitem).LastOrDefault();
                }
            }
            else
            {
                // Invoked only when workitems is null, before workitem is read from it below.
                dynamicXml.workitems();
            }
            if (dynamicXml.workitems.workitem == null)
            {
                dynamicXml.workitems.workitem();
            }
            // Reached for a single workitem node or after the calls above; this reads the passed
            // tree, while GetFirstWorkItem reads the instance field.
            return dynamicXml.workitems.workitem;
        }
        public DynamicXml GetFirstWorkItem()
        {
            DynamicXml firstWorkItem = null;
            Debug("#{0} {1}", 404, GetMyFullName());
            if (dynamicXml.workitems != null)
            {
                dynamic workitems = dynamicXml.workitems.workitem;
                if (workitems is System.Collections.Generic.IEnumerable<DynamicXml>)
                {
                    try
                    {
                        // Any exception from indexing, such as on an empty collection, leaves the
                        // result null.
                        firstWorkItem = workitems[0];
                    }
                    catch
                    {
                        firstWorkItem = null;
                    }
                }
                else if (workitems is DynamicXml)
                {
                    // A lone workitem node is itself the first item; any other value yields null.
                    firstWorkItem = workitems; 
                }
            }
            return firstWorkItem;
        }
    }
}
