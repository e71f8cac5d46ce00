/*
 * Source of ExtendedStateEventArgs notifications about the extended agent state.
 */
using System;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd
{
    public interface IExtendedAgentStateChangedProvider
    {
        event EventHandler<ExtendedStateEventArgs> ExtendedAgentStateChanged;
    }
}
