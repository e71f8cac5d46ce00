namespace AgentClient.Tests.Core.Acd
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using AgentClient.App.Controls;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.Commands;
    using AgentClient.Core.Acd.ContactPicking;
    using AgentClient.Core.Acd.StandingData;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Guideline;
    using AgentClient.Core.Session;
    using AgentClient.Core.VoiceRecording;
    using global::DevExpress.XtraBars;
    using AcdServer;
    using Xunit;
    using Agent = AgentClient.Core.Common.Agent;

    /// <summary>
    /// The lookup jobs (phone book, standing data, call histories, pick list, guidelines, recording,
    /// info text, scripts) through the client's own session, controllers and phone book control,
    /// against the agent server stand-in on 127.0.0.1 with the data it ships with; alice is logged
    /// in once for all of them.
    /// </summary>
    [Collection(nameof(LookupTests))]
    [CollectionDefinition(nameof(LookupTests), DisableParallelization = true)]
    public class LookupTests : IClassFixture<LookupTests.LoggedIn>
    {
        private readonly LoggedIn client;

        public LookupTests(LoggedIn client)
        {
            this.client = client;
        }

        private AgentServer Server => this.client.Server;

        private AcdSession Session => this.client.Session;

        /// <summary>The stand-in and alice's session on it.</summary>
        public sealed class LoggedIn : IDisposable
        {
            private static readonly string Folder = Path.GetDirectoryName(typeof(AgentServer).Assembly.Location);
            public readonly AgentServer Server = new AgentServer(Roster.Load(Path.Combine(Folder, "agents.txt"))) { DataFolder = Folder };
            public readonly AcdSession Session;
            private readonly Agent agent;

            public LoggedIn()
            {
                int port;
                // ClientInitData keeps ports as short, so the port is taken below 32768.
                for (var random = new Random(); ; )
                {
                    try
                    {
                        port = random.Next(20000, 32000);
                        this.Server.Start(port);
                        break;
                    }
                    catch (SocketException)
                    {
                    }
                }

                // The agent's events come on other threads than the forms' one (see FormLoginTests);
                // the agent keeps the context it is made in, which its controllers send their events through.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                var initData = ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
                this.agent = Agent.CreateAgent(initData.Service, UserType.Agent);
                var confirmed = new ManualResetEventSlim();
                this.agent.AgentOnlineStateChanged += (sender, args) =>
                {
                    if (args.CurrentState == AgentOnlineStates.ServerAuthentication && args.LastState != args.CurrentState)
                        this.agent.Login(new LoginData(1, string.Empty, "alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal, false));
                };
                this.agent.LoginConfirmed += (sender, args) => confirmed.Set();
                this.agent.Init(initData);
                Assert.True(confirmed.Wait(TimeSpan.FromSeconds(30)), "not logged in");
                this.Session = (AcdSession)AgentClient.Core.Session.Session.CreateSession(this.agent, LicenseType.Normal);
                Assert.True(Pump(() => this.Session.ReadyForService), "session not ready");
            }

            public void Dispose()
            {
                this.Session.Dispose();
                this.agent.Dispose();
                this.Server.Stop();
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        private static bool Pump(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>Sets alice ready, offers her a call from that number and returns it once her client has it.</summary>
        private Call OfferCall(string number)
        {
            this.Session.CallController.SetReady();
            Assert.True(Pump(() => this.Server.Command("agents").Contains("alice (Alice Example): Free")), "alice not ready");
            Call call = null;
            EventHandler<CallHandlerEventArgs> offered = (sender, args) => call = args.Call;
            this.Session.CallController.InboundCall += offered;
            Assert.Equal("call offered to alice", this.Server.Command("call alice " + number));
            Assert.True(Pump(() => call != null), "no call");
            this.Session.CallController.InboundCall -= offered;
            Assert.Equal(number, call.CallPartyInformation.Phonenumber);
            return call;
        }

        private static T Member<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void PhoneBookFindsTheMatchingContactsAndSendsNothingForAnEmptySearch()
        {
            var control = new PhoneBookControl();
            control.Init(this.Session.PhoneBookController, this.Session.StateController);
            var surname = Member<BarEditItem>(control, "textBoxSurName");
            var search = Member<BarButtonItem>(control, "searchToolStripButton");
            var sent = Member<List<string>>(control, "phoneBookRequests");
            Func<IEnumerable<string>> found = () => Member<List<StandingDataEntry>>(control, "results").Select(e => e.LastName);

            search.PerformClick();
            Assert.Empty(sent);

            surname.EditValue = "muster";
            search.PerformClick();
            Assert.Single(sent);
            Assert.True(Pump(() => sent.Count == 0), "no phone book answer");
            Assert.Equal(new[] { "Mustermann", "Musterfrau" }, found());

            surname.EditValue = "schm";
            search.PerformClick();
            Assert.True(Pump(() => sent.Count == 0), "no phone book answer");
            Assert.Equal(new[] { "Schmidt" }, found());
            Assert.Equal("1 Treffer", Member<BarStaticItem>(control, "hitCountToolStripLabel").Caption);
            control.Dispose();
        }

        [Fact]
        public void OfferedCallGetsTheCallersStandingData()
        {
            Call contact = null;
            EventHandler<CallHandlerEventArgs> filled = (sender, args) => contact = args.Call;
            this.Session.CallController.ContactDataResponse += filled;

            var call = this.OfferCall("0407654321");

            Assert.True(Pump(() => contact == call), "no standing data");
            this.Session.CallController.ContactDataResponse -= filled;
            var entry = Assert.Single(call.CallPartyInformation.StandingDataEntrys);
            Assert.Equal("Schmidt", entry.LastName);
            Assert.Equal("0407654321", entry.Number1);
        }

        [Fact]
        public void CallHistoriesListTheCallsOfThisRun()
        {
            this.OfferCall("0221555666");
            this.Session.CallController.SetReady();

            var agentCalls = this.Session.CreateAgentCallHistoryController();
            AgentClient.Core.Acd.AgentCallHistory.AgentCallsHistoryResponse history = null;
            agentCalls.HistoryResponseReceived += (sender, args) => history = args.HistoryResponse;
            agentCalls.Requery();
            Assert.True(Pump(() => history != null), "no agent call history");
            var last = history.Calls.First();
            Assert.Equal("0221555666", last.PhoneNumber);
            Assert.Equal("Weber", Assert.Single(last.StandingDataEntrys).LastName);

            List<AgentClient.Core.Acd.CallHistory.CallHistoryEntry> contactHistory = null;
            this.Session.ContactHistoryController.CallHistoryChanged += (sender, args) => contactHistory = args.CallHistoryEntrys;
            this.Session.ContactHistoryController.GetCallHistory(new[] { "0221555666", string.Empty, string.Empty, string.Empty });
            Assert.True(Pump(() => contactHistory != null && contactHistory.Count > 0), "no contact history");
            Assert.All(contactHistory, e => Assert.Equal(AcdCallStatus.NoConnectInbound, e.CallStatus));
        }

        [Fact]
        public void QueuedCallIsListedAndPickingItOffersIt()
        {
            this.Session.CallController.SetReady();
            Assert.StartsWith("usage: queue", this.Server.Command("queue Support"));
            Assert.Contains("waits in Hotline", this.Server.Command("queue Hotline 0301234567"));
            var picking = this.Session.ContactPickingController;
            List<PickAbleItem> items = null;
            picking.DataRefreshed += (sender, args) => items = args.PickAbleItems;
            Assert.True(Pump(() => picking.AbleToPickCall), "picking not possible");

            picking.QueryPickableItems(ContactPickingChannel.Call);
            Assert.True(Pump(() => items != null && items.Count > 0), "no pickable calls");
            var waiting = Assert.Single(items);
            Assert.Equal("0301234567", waiting.From);
            Call call = null;
            this.Session.CallController.InboundCall += (sender, args) => call = args.Call;
            picking.PickContactItem(waiting);

            Assert.True(Pump(() => call != null), "picked call not offered");
            Assert.Equal("0301234567", call.CallPartyInformation.Phonenumber);
        }

        [Fact]
        public void CallNamesItsGuidelinesWhichLoadAndTakeTheAnswers()
        {
            var call = this.OfferCall("0891112223");
            Assert.Equal(1, call.AutoGuidelineId);
            Assert.Equal(new[] { "Bestellung", "Reklamation" }, call.AvailableGuidlineInfos.Select(g => g.GuidelineName));

            var guidelines = this.Session.GuidelineController;
            Guideline loaded = null;
            guidelines.GuidelineUpdated += (sender, args) => loaded = args.Guideline;
            guidelines.GetGuideline(1);
            Assert.True(Pump(() => loaded != null), "no guideline");
            Assert.Equal(new[] { "Erste Seite", "Abschluss" }, loaded.GuidelinePageDataList.Select(p => p.Name));

            var printed = new StringWriter();
            var console = Console.Out;
            Console.SetOut(printed);
            try
            {
                var result = new GuidelineResult(1);
                var answer = new ElementResult(2);
                answer.Add(new ElementResultValue(-1, "K-1001", string.Empty));
                result.Add(answer);
                guidelines.UpdateGuidelineResult(call, result);
                Assert.True(Pump(() => printed.ToString().Contains("guideline 1 of call")), "answers not taken");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("2=K-1001", printed.ToString());
        }

        [Fact]
        public void RecordingStartsOnlyDuringACallAndStops()
        {
            var state = this.Session.StateController;
            this.OfferCall("0301234567");
            Assert.Throws<InvalidStateOrNotPermittedException>(() => state.StartVoiceRecording());

            var agent = (AcdAgent)this.Session.Agent;
            agent.Send(new AcdTransitAnswerCall(agent.GetAgentId, 0));
            Assert.True(Pump(() => state.AbleToStartRecording), "recording not possible while connected");
            state.StartVoiceRecording();
            Assert.True(Pump(() => state.AbleToStopRecording), "not recording");
            state.StopVoiceRecording();
            Assert.True(Pump(() => !state.AbleToStopRecording), "still recording");
        }

        [Fact]
        public void InfoTextShowsAndTheNextReplacesIt()
        {
            var shown = new List<string>();
            this.Session.CallController.TextInformationForClient += (sender, args) => shown.Add(args.StringValue);

            Assert.Equal("no logged-in agent bob", this.Server.Command("info bob Hallo"));
            this.Server.Command("info alice Kunde VIP, Vertrag 4711");
            this.Server.Command("info alice Rückruf vereinbart");

            Assert.True(Pump(() => shown.Count == 2), "no info text");
            Assert.Equal(new[] { "Kunde VIP, Vertrag 4711", "Rückruf vereinbart" }, shown);
        }

        [Fact]
        public void ScriptStartsOnTheClient()
        {
            string code = null;
            this.Session.CallController.ExecScript += (sender, args) => code = args.Code;

            Assert.StartsWith("no script", this.Server.Command("script alice Unbekannt"));
            Assert.Equal("script Begruessung started on alice", this.Server.Command("script alice Begruessung"));

            Assert.True(Pump(() => code != null), "script not started");
            Assert.Equal("SetLabel 0,0,\"l1\",\"Hallo Kunde\"", code);
        }
    }
}
