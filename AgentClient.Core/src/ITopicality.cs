/*
 * Exposes a DateTime that states how current an object's data is.
 */
using System;

namespace AgentClient.Core
{
    public interface ITopicality
    {
        DateTime Topicality { get; }
    }
}
