/*
 * Turns each dynamic routing history element into an AuditTrailItem and appends it to the shared
 * auditTrailItems list, shifting its start time to user time and, for takeover entries, resolving
 * the destination group name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Properties;
using AgentClient.Core.Session;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.Core.Ums
{
	public partial class EmsTransaction
	{
		private void AddHistoryItem(IEnumerable<DynamicXml> items)
		{
			try
			{
				foreach (dynamic item in items)
				{
					// StartTime holds the user-time value from AcdSession, not the raw parsed
					// timestamp.
					DateTime dateTime = AcdSession.GetUserTime(GetTransactionDateTime(item.startTimestamp));
					AuditTrailItem auditTrailItem = new AuditTrailItem
					{
						Name = item.GetRootName(),
						NameofType = item.routingElementInfo.Value,
						StartTime = dateTime,
						UmsFlowState = (UmsFlowState)Convert.ToInt32(item.state),
						AcdType = item.routingElementInfo.type,
						IdOfType = Convert.ToInt32(item.routingElementInfo.id),
						AgentId = Convert.ToInt32(item.routingElementInfo.agentId)
					};
					AuditTrailItem auditTrailItem2 = auditTrailItem;
					// Only entries named exactly "processingTakeover" have takeoverDestinationInfo
					// read.
					if (auditTrailItem2.Name.Equals("processingTakeover"))
					{
						int num = Convert.ToInt32(item.takeoverDestinationInfo.id);
						// Falls back to the id as invariant text when groups is null or lacks it;
						// id 17 gives "17".
						auditTrailItem2.TakeOverDestinationGroup = ((groups != null && groups.All != null && groups.All.ContainsKey(num)) ? groups.All[num].Name : num.ToString(CultureInfo.InvariantCulture));
					}
					auditTrailItems.Add(auditTrailItem2);
				}
			}
			catch (Exception exception)
			{
				// One failed conversion ends the loop; items added before it stay in the list and
				// later ones are dropped.
				Logger.ErrorException(exception);
			}
		}
	}
}
