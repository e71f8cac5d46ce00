namespace AgentClient.Tests.App.Supervisor
{
    using System;
    using System.Windows.Forms;
    using AgentClient.App.Controls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.Core.Supervisor;
    using Xunit;

    /// <summary>
    /// The supervisor's window (bob) while he monitors an agent (alice), both logged in at the
    /// stand-in: the tool strip shows what alice's client tells him.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class MonitoredAgentSyncTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        [Fact]
        public void SupervisorSeesTheMonitoredAgentsUserGroupAndState()
        {
            var alice = (AcdSession)this.standIn.OpenSession(this.standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => alice.ReadyForService, "alice's session not ready");
            alice.StateController.LoginAcd(false);
            StandInSession.PumpUntil(() => alice.StateController.AbleToSetReady, "Bereit not offered");
            var bob = (SupervisorSession)this.standIn.OpenSession(this.standIn.LogIn("bob", "bob2", new SupervisorLoginRule("supervisor"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => bob.ReadyForService, "bob's session not ready");
            var controller = bob.SupervisorController;
            StandInSession.PumpUntil(() => controller.AbleToLoginService, "no service login");
            controller.LoginService();
            StandInSession.PumpUntil(() => controller.AbleToMonitorAgent, "cannot monitor");
            using (var form = new FormSupervisor(bob, StandInSession.Info))
            {
                form.Show();
                var strip = StandInSession.Field<Control>(form, "supervisorCommonToolStrip");
                Func<string, string> caption = name => StandInSession.Field<ToolStripItem>(strip, name).Text;
                Assert.Equal(
                    new[] { Captions.AnswerCall, Captions.Auflegen, Captions.StartMonitoring, Captions.StartShareScreen },
                    new[] { caption("toolStripButtonAnswerCall"), caption("toolStripButtonHangUp"), caption("buttonStartMonitoring"), caption("buttonStartShareScreen") });
                var shown = StandInSession.Field<SupervisorMonitoredAgentToolStripItem>(strip, "supervisorMonitoredAgentToolStripItem").AgentStatusInformationForMonitoring;
                Func<string, string> label = name => StandInSession.Field<Control>(shown, name).Text;

                // Connected, alice's client tells her state (Pause after her ACD login) and group; then each change.
                controller.StartNewMonitoring(new BasicAgentInformation(101, "Alice Example", Service.ACD, UserType.Agent));
                StandInSession.PumpUntil(() => label("labelAgentStatus") == Captions.Pause && label("labelAgentCampaign") == "Hotline", "alice's state and group not shown");
                Assert.Equal("Alice Example", label("labelAgentName"));
                alice.StateController.SetReady(false);
                StandInSession.PumpUntil(() => label("labelAgentStatus") == Captions.Free, "Bereit not shown but " + label("labelAgentStatus"));
                Assert.Equal("call offered to alice", this.standIn.Command("call alice 030111"));
                StandInSession.PumpUntil(() => alice.StateController.AbleToAnswerCall, "the call cannot be answered");
                alice.StateController.AnswerCall();
                StandInSession.PumpUntil(() => label("labelAgentStatus") == Captions.Busy, "the call not shown but " + label("labelAgentStatus"));
            }
        }
    }
}
