namespace AgentClient.Tests.Dialer
{
    using System;
    using System.IO;
    using System.Linq;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>
    /// An agent logs in at the dialer (the stand-in's OM entry) with the login dialog and works its
    /// campaigns through the dialer session's own controllers, against the campaigns the stand-in
    /// ships with (campaigns.txt): Spring Sale (501, joined, data sets 1001-1004, 1004 done) and
    /// Renewals (502, not joined, 2003 with an appointment for alice). Runs alone, as the login dialog's tests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public partial class DialerTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession(Service.OM);
        private readonly StringWriter log;
        private readonly DialerSession session;

        public DialerTests()
        {
            // The stand-in tells on the console what it got; the tests read it for what was sent.
            this.log = this.standIn.CaptureConsole();
            this.session = (DialerSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            this.session.CurrentService = Service.OM;
            StandInSession.PumpUntil(() => this.session.ReadyForService && this.State == AgentStateValue.Pause, "dialer session not ready in pause");
        }

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        private AgentStateValue State => this.session.StateController.CurrentStateValue;

        /// <summary>Books in (ready) and takes the data set offered.</summary>
        private NewCallContext Offer()
        {
            NewCallContext offered = null;
            EventHandler<NewCallContextEventArgs> take = (sender, args) => offered = args.NewCallContext;
            this.session.NewCallController.NewCallAnnounced += take;
            if (this.State == AgentStateValue.Pause)
                this.session.StateController.MakeOutDial();
            StandInSession.PumpUntil(() => offered?.CampaignConfig != null && this.State == AgentStateValue.Preparation, "no data set offered");
            this.session.NewCallController.NewCallAnnounced -= take;
            return offered;
        }

        /// <summary>Books in (ready), takes the data set offered, dials it and wraps it up with the result and follow-up given.</summary>
        private NewCallContext CallAndWrapUp(string result, DateTime appointment = default(DateTime))
        {
            var offered = this.Offer();
            offered.DialNow();
            StandInSession.PumpUntil(() => this.State == AgentStateValue.Connected, "not connected");
            offered.ResultCode = offered.CampaignConfig.ResultCodes[result];
            if (appointment != default(DateTime))
                offered.NewCall.SetFollowUp(new NewCallFollowUp(offered.ToGoId, appointment, true, true, false, false), false);
            offered.WrapUp(false);
            StandInSession.PumpUntil(() => this.log.ToString().Contains("-> WrapUpResponse " + offered.ToGoId), "no wrap-up answer");
            return offered;
        }

        [Fact]
        public void CampaignListCountsTheDataSetsAndTheAgentJoinsOneAndLeavesAnother()
        {
            var campaigns = this.session.CampaignBlockingController;
            StandInSession.PumpUntil(() => campaigns.Initialized && campaigns.CampaignInformations.Count == 2, "no campaigns");
            Assert.Equal("1 / 4", campaigns.CampaignInformations.Single(c => c.CampaignId == 501).DisplayToGoFinished);
            Assert.Equal(new[] { 501 }, campaigns.GetSelectedCampaignInformations().Select(c => c.CampaignId));

            var preview = this.session.CallPreviewController;
            preview.Changed += (sender, args) => { };

            campaigns.SelectCampaigns(new[] { 502 });

            // The server now queues the open data set of Renewals only.
            StandInSession.PumpUntil(() => preview.Info.Details?.Select(d => d.ToGoId).SequenceEqual(new[] { 2001 }) == true, "selection not taken");
            StandInSession.PumpUntil(() => campaigns.GetSelectedCampaignInformations().Select(c => c.CampaignId).SequenceEqual(new[] { 502 }), "list not refreshed");
        }

        [Fact]
        public void PreviewListsTheQueuedDataSetsOfTheJoinedCampaigns()
        {
            var preview = this.session.CallPreviewController;
            preview.Changed += (sender, args) => { };

            StandInSession.PumpUntil(() => preview.Info.Details?.Count() == 3, "no preview");
            Assert.Equal(new[] { 1001, 1002, 1003 }, preview.Info.Details.Select(d => d.ToGoId));
            Assert.Equal(3, preview.Info.ToGoTotal);
        }

        [Fact]
        public void OfferedDataSetIsWrappedUpWithAResultAndTheNextWithAnAppointment()
        {
            var first = this.CallAndWrapUp("OK");
            var second = this.CallAndWrapUp("WV", DateTime.Now.AddHours(1));

            Assert.Equal(new[] { 1001, 1002 }, new[] { first.ToGoId, second.ToGoId });
            var campaigns = this.session.CampaignBlockingController;
            campaigns.RefreshAgentsCampaigns();
            // The data set with a result is done; the one with an appointment is still to call.
            StandInSession.PumpUntil(() => campaigns.CampaignInformations?.Single(c => c.CampaignId == 501).DisplayToGoFinished == "2 / 4", "counts not updated");
        }

        [Fact]
        public void AppointmentOfAWrapUpIsListedAndRemindedOf()
        {
            var due = DateTime.Today.AddDays(1).AddHours(10);
            var call = this.CallAndWrapUp("WV", due);
            var appointments = this.session.CreateAppointmentController();

            appointments.InquiryAgentsAppointments(DateTime.Today, DateTime.Today.AddDays(7));
            this.session.StartAppointmentReminderList();

            // Beside the one of an earlier call that the file holds (data set 2003, due a few minutes after the start).
            StandInSession.PumpUntil(() => appointments.PersonalAppointments.Count == 2 && appointments.NextPersonalAppointments.Count == 2, "appointment not listed");
            Assert.Equal(new[] { 2003, call.ToGoId }, appointments.PersonalAppointments.Select(a => a.ToGoId));
            Assert.Equal(due, appointments.NextPersonalAppointments[1].NextCall);
        }

        [Fact]
        public void AppointmentPlannerSavesOnlyWithinTheCampaignsWorkingTimes()
        {
            var monday = DateTime.Today.AddDays(1);
            while (monday.DayOfWeek != DayOfWeek.Monday)
                monday = monday.AddDays(1);
            using (var planner = new FormAppointmentPlanner(this.Offer()))
            {
                // As the main window does: the dialer's answers (the blocked spans the plan is drawn with) come on the window's thread.
                this.session.NewCallController.SynchronizingObject = planner;
                planner.Show();
                var save = StandInSession.Field<DevExpress.XtraBars.BarButtonItem>(planner, "buttonSave");

                // Spring Sale's working times on Mondays: 08:00 to 20:00 (the plan checks the time as it draws it).
                planner.DateTimeValue = monday.AddHours(10);
                StandInSession.PumpUntil(() => save.Enabled, "10:00 refused");
                planner.DateTimeValue = monday.AddHours(21);
                StandInSession.PumpUntil(() => !save.Enabled, "21:00 taken");
            }
        }

        [Fact]
        public void PauseWithAReasonEndsWithoutAReconnect()
        {
            var state = this.session.StateController;
            state.StartPause(new BreakReason("Kaffee"));
            StandInSession.PumpUntil(() => state.CurrentBreakReason?.Code == "Kaffee", "reason not taken");

            // Pause again clears the reason (the dialer confirms reason 0) and stays paused.
            state.StartPause();
            StandInSession.PumpUntil(() => state.CurrentBreakReason == null, "reason not cleared");
            Assert.Equal(1, this.log.ToString().Split('\n').Count(l => l.StartsWith("<- Login ")));
            Assert.Equal(AgentStateValue.Pause, this.State);
        }

        [Fact]
        public void PauseByReasonCodeAfterLeavingThePauseTakesTheReason()
        {
            // Booking in left the pause, which cleared the reason of the pause.
            this.Offer();
            var state = this.session.StateController;

            state.StartPause("Kaffee");

            StandInSession.PumpUntil(() => this.State == AgentStateValue.Pause && state.CurrentBreakReason?.Code == "Kaffee", "no pause with the reason");
        }

        [Fact]
        public void SearchFindsADataSetByLastNameAndAnEmptySearchSendsNothing()
        {
            var search = new FormToGoSearch(this.session.NewCallController, Service.OM);
            search.SearchToGo(false);
            SearchToGoEventArgs found = null;

            this.session.NewCallController.SearchToGo(new SearchToGoFilter { LastName = "meier" }, false, (sender, args) => found = args);

            StandInSession.PumpUntil(() => found != null, "no search answer");
            Assert.Equal(new[] { 1001 }, found.SearchToGoResult.SearchToGoEntrys.Select(e => e.Id));
            Assert.Equal(1, this.log.ToString().Split('\n').Count(l => l.StartsWith("<- SearchToGoRequest")));
            search.Dispose();
        }

        [Fact]
        public void AddedDataSetIsOpenedAndThenFound()
        {
            NewCallContext added = null;
            this.session.NewCallController.NewCallAnnounced += (sender, args) => added = args.NewCallContext;
            using (var form = new FormAddToGo(this.session.NewCallController.CampaignInformations, 502, "0409876543"))
            {
                Assert.Equal("Renewals", form.Controls["comboBoxCampaign"].Text);
                this.session.NewCallController.AddNewDataSet(form.SelectedCampaignId, form.PhoneNumber, Service.OM);
            }

            StandInSession.PumpUntil(() => added != null, "added data set not opened");
            SearchToGoEventArgs found = null;

            this.session.NewCallController.SearchToGo(new SearchToGoFilter { ToGoPhoneNumber = "0409876543" }, false, (sender, args) => found = args);

            StandInSession.PumpUntil(() => found != null, "no search answer");
            Assert.Equal(new[] { added.ToGoId }, found.SearchToGoResult.SearchToGoEntrys.Select(e => e.Id));
            Assert.Equal(502, found.SearchToGoResult.SearchToGoEntrys[0].CampaignId);
        }

        [Fact]
        public void NewDataSetCalledWhileTheAgentWaitsIsOfferedAtOnce()
        {
            // Every campaign left: booked in, alice waits with no data set.
            StandInSession.PumpUntil(() => this.session.CampaignBlockingController.Initialized, "no campaigns");
            this.session.CampaignBlockingController.SelectCampaigns(new int[0]);
            this.session.StateController.MakeOutDial();
            StandInSession.PumpUntil(() => this.State == AgentStateValue.Online, "alice not waiting");
            NewCallContext added = null;
            this.session.NewCallController.NewCallAnnounced += (sender, args) => added = added ?? args.NewCallContext;
            this.session.NewCallController.AddNewDataSet(501, "0305550123", Service.OM);
            StandInSession.PumpUntil(() => added?.CampaignConfig != null, "added data set not opened");

            // Anrufen on the call form.
            added.DialNow();

            StandInSession.PumpUntil(() => this.State == AgentStateValue.Preparation && this.session.NewCallController.AbleToDialNowEditToGo, "the data set is not offered");
            Assert.Contains("alice: Preparation, data set " + added.ToGoId, this.standIn.Command("dialer"));
        }

        [Fact]
        public void DataSetPutBackByAPauseIsOfferedAtOnceToTheAgentWaiting()
        {
            // Alice and bob in Renewals only, whose one data set open is 2001 (2003's appointment is alice's, and later).
            StandInSession.PumpUntil(() => this.session.CampaignBlockingController.Initialized, "no campaigns");
            this.session.CampaignBlockingController.SelectCampaigns(new[] { 502 });
            var offered = this.Offer();
            var bob = (DialerSession)this.standIn.OpenSession(this.standIn.LogIn("bob", "bob2", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            bob.CurrentService = Service.OM;
            StandInSession.PumpUntil(() => bob.ReadyForService && bob.CampaignBlockingController.Initialized && bob.StateController.AbleToMakeOutDial, "Einbuchen not offered to bob");
            bob.CampaignBlockingController.SelectCampaigns(new[] { 502 });
            NewCallContext given = null;
            bob.NewCallController.NewCallAnnounced += (sender, args) => given = args.NewCallContext;
            bob.StateController.MakeOutDial();
            StandInSession.PumpUntil(() => bob.StateController.CurrentStateValue == AgentStateValue.Online, "bob not waiting");

            this.session.StateController.StartPause();

            StandInSession.PumpUntil(() => given?.ToGoId == offered.ToGoId && bob.StateController.CurrentStateValue == AgentStateValue.Preparation, "the data set put back not offered to bob");
        }

        [Fact]
        public void StatisticsAndCallOverviewCountTheCallsOfThisRun()
        {
            this.CallAndWrapUp("OK");
            this.CallAndWrapUp("NI");
            var statistics = this.session.StatisticController;
            AgentResultStatisticEventArgs results = null;
            statistics.AgentResultStatisticReceived += (sender, args) => results = args;

            statistics.RequireAgentResultStatisticRequest(DateTime.Today, DateTime.Today);
            statistics.RequireAgentStatisticRequest(DateTime.Today, DateTime.Today);

            StandInSession.PumpUntil(() => results != null && statistics.AgentCallHistoryItems?.Count == 2, "no statistics");
            Assert.Equal(2, results.ResultStatistic.CallsCount);
            Assert.Equal(2, results.ResultStatistic.FinishedCount);
            Assert.Equal(new[] { 1001, 1002 }, statistics.AgentCallHistoryItems.Select(i => i.ToGoId).OrderBy(i => i));
        }
    }
}
