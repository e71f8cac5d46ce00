/*
 * Server reply to initialization, giving its name and version.
 */
using System;
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Communication
{
    public interface IInitResponse
    {
        string AgentServerName { get; }
        
        [UsedImplicitly] Version ServerVersion { get; }
    }
}
