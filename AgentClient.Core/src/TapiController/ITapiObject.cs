/*
 * Gives access to the owning Tapi instance, marked as used implicitly.
 */
using AgentClient.Core.Annotations;

namespace AgentClient.Core.TapiController; 

public interface ITapiObject {
    [UsedImplicitly] AgentClient.Core.TapiCore.Tapi Tapi { get; }
}
