/*
 * Defines the request for an agent's call history over a time range and the parser for its
 * response. The response body is split into sections: section 3 lists campaigns and section 4
 * groups as id and name pairs, and section 5 holds the call rows. The rows are built into
 * AgentCallHistoryItem objects only after both lookups are filled, because each item resolves its
 * ids against them.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.Dialer.Statistic
{
	public class DialerAgentCallHistoryRequest : OutgoingMessage
	{
		private readonly GetId getAgentId;
		private readonly DateTime start;
		private readonly DateTime stop;
		public DialerAgentCallHistoryRequest(GetId getAgentId, DateTime start, DateTime stop)
			: base(PowerMessageId.DialerAgentCallHistoryRequest)
		{
			this.getAgentId = getAgentId;
			this.start = start;
			this.stop = stop;
		}

		/// <summary>
		/// The agent id delegate is called when Data is read, so the id current at that moment is
		/// sent; fields are joined with the S[1] separator.
		/// </summary>
		public override string Data => Convert(getAgentId()) + S[1] + Convert(start) + S[1] + Convert(stop);
	}

	[PowerMessage(MessageId = PowerMessageId.DialerAgentCallHistoryResponse)]
	public class DialerAgentCallHistory : PowerMessage
  {
    private readonly List<AgentCallHistoryItem> agentCallHistoryItems;

		public DialerAgentCallHistory(PowerHeader header, string data)
    : base(header) {
			var dataItems = new DataItems(data, 0);
      
      var campaigns = new Dictionary<int, Campaign>();
      var groups = new Dictionary<int, Group>();
      agentCallHistoryItems = new List<AgentCallHistoryItem>();

			foreach(var resultJobdefItem in dataItems[3])
			{
				if(resultJobdefItem.IsEmpty) continue;
				var campaign = new Campaign(resultJobdefItem[0].GetInt(0), resultJobdefItem[1].GetString(string.Empty));
				// A repeated campaign id overwrites the earlier entry instead of throwing; groups
				// behave the same way.
				campaigns[campaign.Id] = campaign;
			}

			foreach(var resultJobdefItem in dataItems[4])
			{
				if(resultJobdefItem.IsEmpty) continue;
				var group = new Group(resultJobdefItem[0].GetInt(0), resultJobdefItem[1].GetString(string.Empty));
				groups[group.ItemId] = group;
			}

      foreach(var agentCallHistoryItem in dataItems[5])
			{
				if(agentCallHistoryItem.IsEmpty || agentCallHistoryItem.Count < 12) continue;
                var item = new AgentCallHistoryItem(agentCallHistoryItem, campaigns, groups);
				agentCallHistoryItems.Add(item);
			}
    }

    public List<AgentCallHistoryItem> AgentCallHistoryItems
    {
      get { return agentCallHistoryItems; }
    }
  }
}
