/*
 * Read-only string key and value; UsedImplicitly marks both getters as used without direct
 * references.
 */
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Dialer.ConfigData
{
    public interface IOptionValue
    {
        [UsedImplicitly]
        string Key { get; }

        [UsedImplicitly]
        string Value { get; }
    }
}
