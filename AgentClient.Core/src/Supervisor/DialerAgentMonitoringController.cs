using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor.Messages;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor monitoring of a dialer agent.
    /// </summary>
    public class DialerAgentMonitoringController : AgentMonitoringControllerBase
    {
        private readonly DialerAgent agent;
        private readonly Dialer.StateController stateController;
        private readonly NewCallController newCallController;

        public DialerAgentMonitoringController(SupervisorMonitoringSetting supervisorMonitoringSetting, DialerAgent agent,
            Dialer.StateController stateController, NewCallController newCallController)
            : base(supervisorMonitoringSetting, agent)
        {
            this.agent = agent;
            this.stateController = stateController;
            this.newCallController = newCallController;
            stateController.AgentStateChanged += HandleAgentStateChanged;
            newCallController.NewCallAnnounced += HandleNewCallAnnounced;
        }

        protected override void SyncSupervisor()
        {
            SendState(stateController.CurrentState);
            SendCampaign(newCallController.CurrentRegularNewCall?.CampaignName);
        }

        private void HandleAgentStateChanged(object sender, DialerAgentStateEventArgs e) => SendState(e.NewState);

        private void HandleNewCallAnnounced(object sender, NewCallContextEventArgs e) => SendCampaign(e.NewCallContext.CampaignName);

        private void SendState(ChangeState state) =>
            SendToSupervisor(id => new C2CSyncDialerAgentState(agent.AgentId, id, state.Value, state.StatusTime, SendingChannelType));

        private void SendCampaign(string campaign) =>
            SendToSupervisor(id => new C2CSyncCall(agent.AgentId, id, Service.OM, campaign, SendingChannelType));

        public override void Dispose()
        {
            stateController.AgentStateChanged -= HandleAgentStateChanged;
            newCallController.NewCallAnnounced -= HandleNewCallAnnounced;
            base.Dispose();
        }
    }
}
