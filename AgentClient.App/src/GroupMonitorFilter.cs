using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Communication;

namespace AgentClient.App
{
	/// <summary>
	/// Which groups and summaries the group monitor shows, and whether that filter is on. A
	/// layout stores it as the flag, the group ids and the summary ids, split by PowerMessage.S[1],
	/// each id followed by PowerMessage.S[2].
	/// </summary>
	public class GroupMonitorFilter
	{
		internal GroupMonitorFilter()
		{
			VisibleGroups = new List<int>();
			VisibleSummarys = new List<int>();
		}

		internal GroupMonitorFilter(string serialized) : this()
		{
			var dataItems = new DataItems(serialized);
			Active = dataItems[0].GetBool();
			// An empty segment after the last separator gives 0, which is no id.
			VisibleGroups = dataItems[1].Select(item => item.GetInt()).Where(id => id != 0).ToList();
			VisibleSummarys = dataItems[2].Select(item => item.GetInt()).Where(id => id != 0).ToList();
		}

		internal bool Active { get; set; }

		internal IList<int> VisibleGroups { get; set; }

		internal IList<int> VisibleSummarys { get; set; }
	}
}
