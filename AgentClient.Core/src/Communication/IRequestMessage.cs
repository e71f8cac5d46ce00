/*
 * Request that carries the PowerMessageId its reply is expected to have.
 */
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Communication
{
    public interface IRequestMessage
    {
        [UsedImplicitly] PowerMessageId ExpectedResponseId { get; }
    }
}
