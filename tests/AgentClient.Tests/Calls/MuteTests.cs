namespace AgentClient.Tests.Calls
{
    using AgentClient.Core.Acd;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>Stumm an / Stumm aus in a call, through alice's session and state controller, against the agent server stand-in.</summary>
    [Collection(nameof(CallsTests))]
    public class MuteTests : System.IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        private static void State(StateController controller, ExtendedStateValues state)
        {
            StandInSession.PumpUntil(() => controller.GetCurrentState().Value == state, "state not " + state + " but " + controller.GetCurrentState().Value);
        }

        [Fact]
        public void MuteIsSwitchedOnAndOffInACall()
        {
            var session = (AcdSession)this.standIn.OpenSession(this.standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
            var controller = session.StateController;
            controller.LoginAcd(false);
            State(controller, ExtendedStateValues.Pause);
            StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);
            Assert.Equal("call offered to alice", this.standIn.Command("call alice 030111"));
            StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
            controller.AnswerCall();
            State(controller, ExtendedStateValues.Connected);

            // Stumm an: the client shows Stumm aus once the ACD tells the mute state; Stumm aus then shows Stumm an again.
            StandInSession.PumpUntil(() => controller.AbleToStartMute, "Stumm an not offered");
            controller.ToggleMuteState();
            StandInSession.PumpUntil(() => controller.AbleToStopMute, "not muted");
            controller.ToggleMuteState();
            StandInSession.PumpUntil(() => controller.AbleToStartMute && !controller.AbleToStopMute, "still muted");
        }
    }
}
