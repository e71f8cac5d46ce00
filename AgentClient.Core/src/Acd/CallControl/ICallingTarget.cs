/*
 * A dial target: a custody item with a target type, a display address and a dialable address.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.CallControl
{
    public interface ICallingTarget: ICustodyItem
    {
        AcdTargetType TargetType { get; }
        string Address { get; }
        string DialableAddress { get; }
    }
}
