namespace AgentClient.Tests.Dialer
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using global::AcdServer;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;
    using Agent = AgentClient.Core.Common.Agent;

    /// <summary>
    /// An agent logs in at the dialer (the stand-in's OM entry) with the login dialog and works its
    /// campaigns through the dialer session's own controllers, against the campaigns the stand-in
    /// ships with (campaigns.txt): Spring Sale (501, joined, data sets 1001-1004, 1004 done) and
    /// Renewals (502, not joined, 2003 with an appointment for alice). Runs alone, as the login dialog's tests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public partial class DialerTests : IDisposable
    {
        private readonly AgentServer server;
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly FormLogin form;
        private readonly DialerSession session;
        private Agent loggedIn;

        public DialerTests()
        {
            var folder = Path.GetDirectoryName(typeof(AgentServer).Assembly.Location);
            this.server = new AgentServer(Roster.Load(Path.Combine(folder, "agents.txt"))) { DataFolder = folder };
            int port;
            for (var random = new Random(); ; )
            {
                try
                {
                    port = random.Next(20000, 32000);
                    this.server.Start(port);
                    break;
                }
                catch (SocketException)
                {
                }
            }

            // The stand-in tells on the console what it got; the tests read it for what was sent.
            Console.SetOut(TextWriter.Synchronized(this.log));
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            this.form = new FormLogin(configuration, info, LicenseType.Normal);
            this.form.AgentLoggedIn += (sender, args) => this.loggedIn = args.Agent;
            this.form.Show();
            var login = (Button)this.form.Controls["simpleButtonLogin"];
            Assert.True(this.PumpUntil(() => login.Enabled), "not connected");
            this.form.Controls["textEditUser"].Text = "alice";
            this.form.Controls["textEditPassword"].Text = "alice1";
            login.PerformClick();
            Assert.True(this.PumpUntil(() => this.loggedIn != null), "no login");
            this.session = (DialerSession)Session.CreateSession(this.loggedIn, LicenseType.Normal);
            this.session.CurrentService = Service.OM;
            Assert.True(this.PumpUntil(() => this.session.ReadyForService && this.State == AgentStateValue.Pause), "dialer session not ready in pause");
        }

        public void Dispose()
        {
            this.session?.Dispose();
            this.loggedIn?.Dispose();
            this.form.Close();
            this.server.Stop();
            Console.SetOut(this.console);
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private AgentStateValue State => this.session.StateController.CurrentStateValue;

        private bool PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>Books in (ready), takes the data set offered, dials it and wraps it up with the result and follow-up given.</summary>
        private NewCallContext CallAndWrapUp(string result, DateTime appointment = default(DateTime))
        {
            NewCallContext offered = null;
            EventHandler<NewCallContextEventArgs> take = (sender, args) => offered = args.NewCallContext;
            this.session.NewCallController.NewCallAnnounced += take;
            if (this.State == AgentStateValue.Pause)
                this.session.StateController.MakeOutDial();
            Assert.True(this.PumpUntil(() => offered?.CampaignConfig != null && this.State == AgentStateValue.Preparation), "no data set offered");
            this.session.NewCallController.NewCallAnnounced -= take;

            offered.DialNow();
            Assert.True(this.PumpUntil(() => this.State == AgentStateValue.Connected), "not connected");
            offered.ResultCode = offered.CampaignConfig.ResultCodes[result];
            if (appointment != default(DateTime))
                offered.NewCall.SetFollowUp(new NewCallFollowUp(offered.ToGoId, appointment, true, true, false, false), false);
            offered.WrapUp(false);
            Assert.True(this.PumpUntil(() => this.log.ToString().Contains("-> WrapUpResponse " + offered.ToGoId)), "no wrap-up answer");
            return offered;
        }

        [Fact]
        public void CampaignListCountsTheDataSetsAndTheAgentJoinsOneAndLeavesAnother()
        {
            var campaigns = this.session.CampaignBlockingController;
            Assert.True(this.PumpUntil(() => campaigns.Initialized && campaigns.CampaignInformations.Count == 2), "no campaigns");
            Assert.Equal("1 / 4", campaigns.CampaignInformations.Single(c => c.CampaignId == 501).DisplayToGoFinished);
            Assert.Equal(new[] { 501 }, campaigns.GetSelectedCampaignInformations().Select(c => c.CampaignId));

            var preview = this.session.CallPreviewController;
            preview.Changed += (sender, args) => { };

            campaigns.SelectCampaigns(new[] { 502 });

            // The server now queues the open data set of Renewals only.
            Assert.True(this.PumpUntil(() => preview.Info.Details?.Select(d => d.ToGoId).SequenceEqual(new[] { 2001 }) == true), "selection not taken");
            Assert.True(this.PumpUntil(() => campaigns.GetSelectedCampaignInformations().Select(c => c.CampaignId).SequenceEqual(new[] { 502 })), "list not refreshed");
        }

        [Fact]
        public void PreviewListsTheQueuedDataSetsOfTheJoinedCampaigns()
        {
            var preview = this.session.CallPreviewController;
            preview.Changed += (sender, args) => { };

            Assert.True(this.PumpUntil(() => preview.Info.Details?.Count() == 3), "no preview");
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
            Assert.True(this.PumpUntil(() => campaigns.CampaignInformations?.Single(c => c.CampaignId == 501).DisplayToGoFinished == "2 / 4"), "counts not updated");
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
            Assert.True(this.PumpUntil(() => appointments.PersonalAppointments.Count == 2 && appointments.NextPersonalAppointments.Count == 2), "appointment not listed");
            Assert.Equal(new[] { 2003, call.ToGoId }, appointments.PersonalAppointments.Select(a => a.ToGoId));
            Assert.Equal(due, appointments.NextPersonalAppointments[1].NextCall);
        }

        [Fact]
        public void SearchFindsADataSetByLastNameAndAnEmptySearchSendsNothing()
        {
            var search = new FormToGoSearch(this.session.NewCallController, Service.OM);
            search.SearchToGo(false);
            SearchToGoEventArgs found = null;

            this.session.NewCallController.SearchToGo(new SearchToGoFilter { LastName = "meier" }, false, (sender, args) => found = args);

            Assert.True(this.PumpUntil(() => found != null), "no search answer");
            Assert.Equal(new[] { 1001 }, found.SearchToGoResult.SearchToGoEntrys.Select(e => e.Id));
            Assert.Equal(1, this.log.ToString().Split('\n').Count(l => l.StartsWith("<- SearchToGoRequest")));
            search.Dispose();
        }

        [Fact]
        public void AddedDataSetIsOpenedAndThenFound()
        {
            NewCallContext added = null;
            this.session.NewCallController.NewCallAnnounced += (sender, args) => added = args.NewCallContext;
            this.session.NewCallController.AddNewDataSet(502, "0409876543", Service.OM);
            Assert.True(this.PumpUntil(() => added != null), "added data set not opened");
            SearchToGoEventArgs found = null;

            this.session.NewCallController.SearchToGo(new SearchToGoFilter { ToGoPhoneNumber = "0409876543" }, false, (sender, args) => found = args);

            Assert.True(this.PumpUntil(() => found != null), "no search answer");
            Assert.Equal(new[] { added.ToGoId }, found.SearchToGoResult.SearchToGoEntrys.Select(e => e.Id));
            Assert.Equal(502, found.SearchToGoResult.SearchToGoEntrys[0].CampaignId);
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

            Assert.True(this.PumpUntil(() => results != null && statistics.AgentCallHistoryItems?.Count == 2), "no statistics");
            Assert.Equal(2, results.ResultStatistic.CallsCount);
            Assert.Equal(2, results.ResultStatistic.FinishedCount);
            Assert.Equal(new[] { 1001, 1002 }, statistics.AgentCallHistoryItems.Select(i => i.ToGoId).OrderBy(i => i));
        }
    }
}
