namespace AgentClient.Tests.Ums
{
    using System;
    using System.Linq;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>
    /// An e-mail being worked on while alice is in a break (hers, or the one a new login starts in): Bereit takes her back
    /// to it, so she can answer and close it. Through the session of alice logged in with the login form, as UmsTests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class PausedWorkItemTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private AcdSession session;

        public PausedWorkItemTests()
        {
            this.LogIn();
            StandInSession.PumpUntil(() => this.session.EmsController.GetChatUrl() != null && this.session.StateController.AbleToSetReady, "Bereit not offered");
            this.session.StateController.SetReady();
            StandInSession.PumpUntil(() => this.State == ExtendedStateValues.Free, "not ready");
            this.standIn.Command("mail alice anna@example.org Pause test | Please answer after your break.");
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentTransaction != null && this.session.EmsController.UmsStateValue == UmsStateValues.WaitingForUms, "no e-mail");
            this.session.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.ProcessingUms, "not accepted");
        }

        private ExtendedStateValues State => this.session.StateController.GetCurrentState().Value;

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        private void LogIn()
        {
            this.session = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => this.session.ReadyForService, "session not ready");
            this.session.StateController.LoginAcd();
        }

        /// <summary>In the break Antwort and Abschließen are off; Bereit turns them on, and Abschließen closes the e-mail.</summary>
        private void BereitAndClose()
        {
            var controller = this.session.StateController;
            StandInSession.PumpUntil(() => this.State == ExtendedStateValues.Pause && this.session.EmsController.UmsStateValue == UmsStateValues.ProcessingUms, "no break with the e-mail");
            Assert.False(controller.AbleToFinishEmsWorkitem);
            controller.SetReady();
            StandInSession.PumpUntil(() => this.State == ExtendedStateValues.Free && controller.AbleToFinishEmsWorkitem && controller.AbleToSendEmsWorkitem, "not back at the e-mail");
            controller.FinishNonVoiceItem(null);
            StandInSession.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "not closed");
        }

        [Fact]
        public void MailPausedWithABreakReasonIsClosedAfterBereit()
        {
            this.session.StateController.SetCodedPause(this.session.ConfigController.SelectAbleBreakReasons.Single(r => r.Code == "TRAIN"), false);
            this.BereitAndClose();
        }

        [Fact]
        public void MailGivenBackAfterANewLoginIsClosedAfterBereit()
        {
            // Closed as the main window closes it: the client exits at the ACD, which logs the agent off.
            this.session.StartClientExitProcedure();
            StandInSession.PumpUntil(() => this.standIn.Roster.Find("alice").Connection == null, "still connected");
            this.session.Dispose();
            this.LogIn();
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentTransaction?.Subject == "Pause test", "open e-mail not given back");
            this.BereitAndClose();
        }
    }
}
