/*
 * Finds the last work item marked as coming from outside in a dynamic XML document, and falls back
 * to its single workitem node when there is no list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using AgentClient.Core.Ums.XSD;

using AgentClient.CrossCutting.Logger;

using static AgentClient.CrossCutting.Util.Helper.ExceptionHandler;

namespace AgentClient.Core.Ums {
	public partial class EmsTransaction {
		private DynamicXml GetLastWorkItemFromExtern(dynamic dynamicXml) {
			Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName(null));
			if (dynamicXml.workitems != null) {
				// When there are several workitem elements, only the last one whose direction is
				// "from_extern" is returned, or null if none match.
				if (dynamicXml.workitems.workitem is IEnumerable<DynamicXml>) {
					return ((IEnumerable<DynamicXml>) dynamicXml.workitems.workitem)
						.LastOrDefault(x => ((dynamic) x).direction == "from_extern");
				}
			} else {
				dynamicXml.workitems();
			}
			// A single workitem is returned without its direction being checked.
			if (dynamicXml.workitems.workitem == null) {
				dynamicXml.workitems.workitem();
			}
			return dynamicXml.workitems.workitem;
		}
	}
}
