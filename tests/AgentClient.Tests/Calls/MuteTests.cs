namespace AgentClient.Tests.Calls
{
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>Stumm an / Stumm aus in a call, through alice's session and state controller, against the agent server stand-in.</summary>
    public partial class CallsTests
    {
        [Fact]
        public void MuteIsSwitchedOnAndOffInACall()
        {
            var session = this.Alice();
            var controller = session.StateController;
            this.Answer(session, "alice", "030111");

            // Stumm an: the client shows Stumm aus once the ACD tells the mute state; Stumm aus then shows Stumm an again.
            StandInSession.PumpUntil(() => controller.AbleToStartMute, "Stumm an not offered");
            controller.ToggleMuteState();
            StandInSession.PumpUntil(() => controller.AbleToStopMute, "not muted");
            controller.ToggleMuteState();
            StandInSession.PumpUntil(() => controller.AbleToStartMute && !controller.AbleToStopMute, "still muted");
        }
    }
}
