/*
 * Component that receives the call dispatcher, state controller and configuration controller
 * through Init before use.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Acd
{
    public interface ICallReason
    {
        [UsedImplicitly]
        void Init(IAcdCallDispatcher callDispatcher, StateController stateController, ConfigController configController);
    }
}
