namespace AgentClient.Tests.App.Supervisor
{
    using System;
    using System.Drawing;
    using System.Linq;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Supervisor;
    using Xunit;

    /// <summary>
    /// A supervisor (bob) monitoring an agent (alice), both logged in at the stand-in, through
    /// the sessions AgentClientContext opens for them.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class MonitoringTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        [Fact]
        public void MonitorListsAnAgentNotLoggedInAsNotLoggedIn()
        {
            // The monitor list is rebuilt from the answer on the thread that receives it; it is read once that is done.
            // A message's handlers run the last registered first, so this one, registered before the session's, runs after it.
            var agent = this.standIn.LogIn("bob", "bob2", new SupervisorLoginRule("supervisor"), LicenseType.Normal);
            var answered = false;
            agent.RegisterMessageHandler(PowerMessageId.ConnectedClientsResponse, (sender, message) => answered = true);
            var bob = (SupervisorSession)this.standIn.OpenSession(agent, LicenseType.Normal);
            StandInSession.PumpUntil(() => bob.ReadyForService, "bob's session not ready");
            bob.SupervisorController.GetConnectedClients();
            StandInSession.PumpUntil(() => answered, "no connected clients");
            Assert.Contains(bob.SupervisorController.GetAgentMonitorItems(false, new int[0]), i => i.AgentId == 103);
            Assert.Equal(SimplifiedAgentStateValues.NotLoggedIn, bob.SupervisorController.GetAgentMonitorItems(false, new int[0]).Single(i => i.AgentId == 103).SimplifiedState.Value);
        }

        [Fact]
        public void SupervisorMonitorsTheAgentOnTheTransferChannelAndSeesHerScreen()
        {
            var alice = this.standIn.OpenSession(this.standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => alice.ReadyForService, "alice's session not ready");
            var bob = (SupervisorSession)this.standIn.OpenSession(this.standIn.LogIn("bob", "bob2", new SupervisorLoginRule("supervisor"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => bob.ReadyForService, "bob's session not ready");
            var controller = bob.SupervisorController;
            SupervisorAgentConnectionChangedEventArgs shown = null;
            Bitmap picture = null;
            controller.SupervisorAgentConnectionChanged += (sender, args) => shown = args;
            controller.AgentVideoEvent += (sender, args) => picture = picture ?? args.Bitmap;
            StandInSession.PumpUntil(() => controller.AbleToLoginService, "no service login");
            controller.LoginService();
            StandInSession.PumpUntil(() => controller.AbleToMonitorAgent, "cannot monitor");

            controller.StartNewMonitoring(new BasicAgentInformation(101, "Alice Example", Service.ACD, UserType.Agent));
            // Alice accepts; the supervisor's messages then go on the transfer channel the stand-in confirmed.
            StandInSession.PumpUntil(() => controller.SendingChannelType == ChannelType.Transfer, "no transfer channel");
            controller.StartMonitoring();
            controller.EstablishVideoMonitoringState();
            StandInSession.PumpUntil(() => picture != null, "no screen picture of alice");
            Assert.Equal(DisplayedSupervisorAudioConnection.Connected, shown.DisplayedSupervisorAudioConnection);
            Assert.Equal(DisplayedSupervisorVideoConnection.Connected, shown.DisplayedSupervisorVideoConnection);
            Assert.True(picture.Width > 0);
        }
    }
}
