namespace AgentClient.Tests.Ums
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using global::DevExpress.XtraBars;
    using Xunit;

    /// <summary>
    /// Wiedervorlage (follow-up) of an e-mail, Zurückstellen of a chat and LiveSupport > Chat in a call, with the
    /// group settings the agent server stand-in serves from ums.txt (followup, chatdefer, chatentrance), as the
    /// call control's handlers drive the client's own classes; alice logged in through the login form.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class FollowUpAndDeferTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private readonly AcdSession session;
        private readonly StringWriter console;

        public FollowUpAndDeferTests()
        {
            this.console = this.standIn.CaptureConsole();
            this.session = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => this.session.ReadyForService && this.session.EmsController.GetChatUrl() != null, "session not ready");
            // Logged in to the ACD and Bereit, as AgentClientContext and the user do.
            this.session.StateController.LoginAcd(false);
            StandInSession.PumpUntil(() => this.session.StateController.AbleToSetReady, "Bereit not offered");
            this.session.StateController.SetReady(false);
            StandInSession.PumpUntil(() => this.standIn.Command("agents").Contains("alice (Alice Example): Free"), "alice not ready");
        }

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        /// <summary>Offers an item by the typed command; returns its message id once the client holds it and its transaction.</summary>
        private int Offer(string command)
        {
            this.standIn.Command(command);
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentMessage != null && this.session.EmsController.CurrentTransaction != null
                && this.session.EmsController.UmsStateValue == UmsStateValues.WaitingForUms, "nothing offered for " + command);
            return this.session.EmsController.CurrentMessage.UmsMessageId;
        }

        /// <summary>
        /// Sends the planner's follow-up; returns once the e-mail has left and is back with its transaction fetched anew: a fetch
        /// still running when the test ends finds the stand-in stopped and leaves the client's error box open in later tests.
        /// </summary>
        private void FollowUpAndBack(FormFollowUpPlanner planner, int mail)
        {
            var left = this.session.EmsController.CurrentTransaction;
            this.session.StateController.SendFollowUp(new FollowUpData { Until = planner.GetSelectedDate(), DestinationGroup = planner.GetSelectedGroup(), PrefAgent = planner.GetSelectedAgent() });
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentMessage == null && this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "the e-mail stayed");
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentMessage?.UmsMessageId == mail && this.session.EmsController.CurrentTransaction != left, "the e-mail did not come back");
        }

        [Fact]
        public void FollowUpSavedLeavesTheAgentAndComesBackAtItsTime()
        {
            var mail = this.Offer("mail alice lisa@example.org Delivery status | Where is my order 9876?");
            using (var planner = new FormFollowUpPlanner(this.session))
            {
                // The group's longest follow-up (one day) refuses a time two days ahead.
                planner.DateTimeValue = DateTime.Now.AddDays(2);
                Assert.False(StandInSession.Field<BarButtonItem>(planner, "buttonSave").Enabled);
                planner.DateTimeValue = DateTime.Now.AddSeconds(5);
                Assert.True(StandInSession.Field<BarButtonItem>(planner, "buttonSave").Enabled);

                // As the call control's Wiedervorlage does once the planner is saved.
                var saved = Stopwatch.StartNew();
                this.FollowUpAndBack(planner, mail);
                Assert.True(saved.Elapsed.TotalSeconds > 3, "back after " + saved.Elapsed);
                Assert.Contains($"alice's e-mail {mail} follows up in ", this.console.ToString());
            }
        }

        [Fact]
        public void PersonalFollowUpForHerselfComesBackToHer()
        {
            // The agent monitor runs, as the main window starts it: the planner offers the agents it knows.
            this.session.AgentMonitorController.Paused = false;
            StandInSession.PumpUntil(() => this.session.AgentMonitorController.AllAgentMonitorItems.Count > 0, "no agents known");
            var mail = this.Offer("mail alice lisa@example.org Delivery status | Where is my order 9876?");
            using (var planner = new FormFollowUpPlanner(this.session))
            {
                // Her personalfollowup line of calls.txt lets alice set a follow-up for herself and for others of the item's group.
                var personally = StandInSession.Field<RadioButton>(planner, "radioButtonPersonally");
                Assert.True(personally.Enabled);
                personally.Checked = true;
                var users = StandInSession.Field<ComboBox>(planner, "comboBoxUsers");
                Assert.Equal(new[] { "Alice Example", "Bob Example" }, users.Items.Cast<object>().Select(u => u.ToString()));
                users.SelectedIndex = 0;
                planner.DateTimeValue = DateTime.Now.AddSeconds(5);

                // As the call control's Wiedervorlage does once the planner is saved.
                this.FollowUpAndBack(planner, mail);
                Assert.Contains($"alice's e-mail {mail} follows up in ", this.console.ToString());
                Assert.Contains(" s at alice", this.console.ToString());
            }
        }

        [Fact]
        public void FollowUpComesBackWithTheTextModules()
        {
            var mail = this.Offer("mail alice lisa@example.org Delivery status | Where is my order 9876?");
            using (var planner = new FormFollowUpPlanner(this.session))
            {
                planner.DateTimeValue = DateTime.Now.AddSeconds(2);
                this.FollowUpAndBack(planner, mail);
            }

            // The come-back emptied the client's text modules; those of ums.txt are listed again.
            StandInSession.PumpUntil(() => this.session.TextModuleController.TextModuleCollections.SelectMany(c => c.TextModules).Count(m => !string.IsNullOrEmpty(m.TextModuleContent)) == 3,
                "no text modules after the come-back");
        }

        [Fact]
        public void RunningChatIsDeferred()
        {
            var chat = this.Offer("chat alice Hello, I need help with my order 555");
            Assert.False(this.session.StateController.AbleToDeferChat);
            // Starten once the call control offers it: the client holds the chat a moment before it offers Starten.
            StandInSession.PumpUntil(() => this.session.StateController.AbleToStartEmsWorkitem, "Starten not offered");
            this.session.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => this.session.StateController.AbleToDeferChat, "Zurückstellen not offered");

            // As the call control's Zurückstellen does.
            this.session.EmsController.SendDeferChatRequest(null);
            StandInSession.PumpUntil(() => this.session.EmsController.CurrentMessage == null && this.session.EmsController.UmsStateValue == UmsStateValues.Idle, "the chat stayed");
            Assert.Contains($"-> AcdClientCommUmsSetSleepingResubmissionResponse {chat}|1", this.console.ToString());
        }

        [Fact]
        public void LiveSupportOffersChatInACall()
        {
            using (var form = new FormCallControl(this.session, null))
            {
                form.Show();
                var controller = this.session.StateController;
                this.standIn.Command("call alice 030111");
                StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
                controller.AnswerCall();
                StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Connected && controller.AbleToStartMeetMe, "no LiveSupport in the call");

                var chat = StandInSession.Field<PopupMenu>(form, "popupMenuMeetMe").ItemLinks.Select(l => l.Item).Single(i => i.Caption == "Chat");
                Assert.Equal("3f6c2a1e-7b4d-4c1a-9e2f-5d8b0a6c4e71", chat.Tag);
            }
        }
    }
}
