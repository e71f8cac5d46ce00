/*
 * Contract for producing agent monitor rows. The rows can be limited to logged-on agents or to one
 * group, and can leave out agents whose ids are on a blocked list. Listeners learn of changes
 * through ConfigurationChanged and Updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Acd.AgentMonitor
{
    public interface IAgentMonitorController
    {
        event EventHandler ConfigurationChanged;
        event EventHandler Updated;
        bool StatusTimeVisible { get; }

        IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroup(bool onlyLoggedOnAgents, int groupId);
        IEnumerable<MonitorItem> GetAgentMonitorItems(bool onlyLoggedOnAgents, IList<int> blockedListAgentIds);

        IEnumerable<MonitorItem> GetAgentMonitorItemsForOneGroupWithBlackList(bool onlyLoggedOnAgents, int groupId,
                                                                              IList<int> blockedListAgentIds);

        /// <summary>
        /// Untyped list variant that is marked as used implicitly, so it may have no direct callers
        /// in code.
        /// </summary>
        [UsedImplicitly]
        IList GetList(bool onlyLoggedOnAgents);

        IEnumerable<MonitorItem> GenerateIndividualAgentMonitorList(AgentMonitorFilter filter);
    }
}
