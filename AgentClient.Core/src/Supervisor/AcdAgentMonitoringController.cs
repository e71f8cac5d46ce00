using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor.Messages;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor monitoring of an ACD agent.
    /// </summary>
    public class AcdAgentMonitoringController : AgentMonitoringControllerBase
    {
        private readonly AcdAgent agent;
        private readonly Acd.StateController stateController;
        private readonly AcdCallController callController;

        public AcdAgentMonitoringController(SupervisorMonitoringSetting supervisorMonitoringSetting, AcdAgent agent,
            Acd.StateController stateController, AcdCallController callController)
            : base(supervisorMonitoringSetting, agent)
        {
            this.agent = agent;
            this.stateController = stateController;
            this.callController = callController;
            stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
            callController.InboundCall += HandleCall;
            callController.OutboundCall += HandleCall;
        }

        protected override void SyncSupervisor()
        {
            SendState(stateController.GetSimplifiedAgentState());
            SendGroup(callController.CurrentGroup);
        }

        private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs e) => SendState(e.AcdSimplifiedAgentState);

        private void HandleCall(object sender, CallHandlerEventArgs e) => SendGroup(e.Group);

        private void SendState(AcdSimplifiedAgentState state) =>
            SendToSupervisor(id => new C2CSyncAcdAgentState(agent.AgentId, id, state.Value, state.StatusTime, SendingChannelType));

        private void SendGroup(AcdGroup group) =>
            SendToSupervisor(id => new C2CSyncCall(agent.AgentId, id, Service.ACD, group?.Name, SendingChannelType));

        public override void Dispose()
        {
            stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
            callController.InboundCall -= HandleCall;
            callController.OutboundCall -= HandleCall;
            base.Dispose();
        }
    }
}
