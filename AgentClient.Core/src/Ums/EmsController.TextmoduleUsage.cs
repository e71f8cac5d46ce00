/*
 * Reports to a statistics endpoint how often each text module was used while handling a mail work
 * item, for the current customer, agent, group, transaction and work item. The counts held by the
 * text module controller are turned into one XML request, and they are cleared only after a
 * successful send.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Globalization;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Ums
{
	public partial class EmsController : UmsInboundController, IDisposable
	{
		private void PostTextmoduleUsage(string workitemUuid)
		{
			try
			{
				// With nothing recorded, no request is built or sent.
				if (textModuleController.TextmoduleUsageStatistic == null || textModuleController.TextmoduleUsageStatistic.Count == 0)
				{
					return;
				}
				dynamic postParameters = new DynamicXml("textmodule_usage");
				postParameters.version = "1.0";
				postParameters.customerId();
				postParameters.customerId.Value = Kid.ToString(CultureInfo.InvariantCulture);
				postParameters.entranceId();
				// An entrance id of 0 is sent as an empty value.
				postParameters.entranceId.Value = (CurrentMessage.UmsMailInputId != 0 ? CurrentMessage.UmsMailInputId.ToString(CultureInfo.InvariantCulture) : string.Empty);
				postParameters.channel();
				postParameters.channel.Value = "mail";
				postParameters.groupId();
				postParameters.groupId.Value = CurrentMessage.GroupId.ToString(CultureInfo.InvariantCulture);
				postParameters.agentId();
				postParameters.agentId.Value = AgentId.ToString(CultureInfo.InvariantCulture);
				postParameters.transactionUUId();
				postParameters.transactionUUId.Value = CurrentTransactionUuid;
				postParameters.workitemUUId();
				postParameters.workitemUUId.Value = workitemUuid;
				postParameters.textmodules();
				// Each dictionary entry becomes one textmodule element; an entry with key 17 and
				// value 3 yields id "17" with useCount "3".
				foreach (KeyValuePair<int, int> usage in textModuleController.TextmoduleUsageStatistic)
				{
					dynamic textmodule = new DynamicXml("textmodule");
					textmodule.id = usage.Key.ToString(CultureInfo.InvariantCulture);
					textmodule.useCount();
					textmodule.useCount.Value = usage.Value.ToString(CultureInfo.InvariantCulture);
					postParameters.textmodules.Add(textmodule);
				}
				bool success = HandleStatisticHttpWebRequest(postParameters);
				Logger.Debug("#{0} {1} successfull = {2}", new object[]
				{
					404,
					Logger.GetMyFullName(null),
					success
				});
				if (!success)
				{
					return;
				}
				// A failed send keeps the counts, so they accumulate and are resent next time.
				textModuleController.TextmoduleUsageStatistic.Clear();
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so callers continue regardless.
				Logger.ErrorException(ex, null);
			}
		}
	}
}
