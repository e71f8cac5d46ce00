using System;
using System.Collections.Generic;

namespace AgentClient.Core.TextModules
{
	/// <summary>
	/// The text modules of the agent as the e-mail work sees them: their changes and how often each was used.
	/// </summary>
	public interface ITextModuleController
	{
		event EventHandler<TextModuleEventArgs> TextModulesChanged;

		Dictionary<int, int> TextmoduleUsageStatistic { get; }
	}
}
