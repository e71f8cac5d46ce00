namespace AgentClient.Tests.Core.Acd
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.Controls;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.Commands;
    using AgentClient.Core.Acd.ContactPicking;
    using AgentClient.Core.Acd.PhoneBook;
    using AgentClient.Core.Acd.StandingData;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Guideline;
    using AgentClient.Core.Session;
    using AgentClient.Core.VoiceRecording;
    using global::DevExpress.XtraBars;
    using AgentClient.Tests.App;
    using Xunit;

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

        private StandInSession StandIn => this.client.StandIn;

        private AcdSession Session => this.client.Session;

        /// <summary>The stand-in and alice's session on it.</summary>
        public sealed class LoggedIn : IDisposable
        {
            internal readonly StandInSession StandIn = new StandInSession();
            internal readonly AcdSession Session;

            public LoggedIn()
            {
                this.Session = (AcdSession)this.StandIn.OpenSession(this.StandIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => this.Session.ReadyForService, "session not ready");
            }

            public void Dispose()
            {
                this.StandIn.Dispose();
            }
        }

        /// <summary>Sets alice ready, offers her a call from that number and returns it once her client has it.</summary>
        private Call OfferCall(string number)
        {
            this.Session.CallController.SetReady();
            StandInSession.PumpUntil(() => this.StandIn.Command("agents").Contains("alice (Alice Example): Free"), "alice not ready");
            Call call = null;
            EventHandler<CallHandlerEventArgs> offered = (sender, args) => call = args.Call;
            this.Session.CallController.InboundCall += offered;
            Assert.Equal("call offered to alice", this.StandIn.Command("call alice " + number));
            StandInSession.PumpUntil(() => call != null, "no call");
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
            // Made as a window shows it: the answers then come to the control's thread, whole, as it invokes them there.
            control.CreateControl();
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
            StandInSession.PumpUntil(() => sent.Count == 0, "no phone book answer");
            Assert.Equal(new[] { "Mustermann", "Musterfrau" }, found());

            surname.EditValue = "schm";
            search.PerformClick();
            StandInSession.PumpUntil(() => sent.Count == 0, "no phone book answer");
            Assert.Equal(new[] { "Schmidt" }, found());
            Assert.Equal("1 Treffer", Member<BarStaticItem>(control, "hitCountToolStripLabel").Caption);
            control.Dispose();
        }

        /// <summary>The phone book's grid draws a company name with its "&" (as a text box shows it), not as a mnemonic prefix.</summary>
        [Fact]
        public void PhoneBookGridShowsTheAmpersandOfACompanyName()
        {
            using (var form = new Form { Size = new Size(1600, 400) })
            {
                var control = this.PhoneBookSearchedIn(form, "schm");
                var grid = (DataGridView)Member<global::DevExpress.XtraGrid.GridControl>(control, "hoverDataGridView").Controls[0];
                grid.ClearSelection();
                var cell = grid["ColumnCompanyAddress", 0];
                var text = (string)cell.FormattedValue;
                Assert.Contains("Schmidt & Söhne", text);
                Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, 0, false);
                using (var shown = new Bitmap(grid.Width, grid.Height))
                using (var expected = new Bitmap(bounds.Width, bounds.Height))
                using (var graphics = Graphics.FromImage(expected))
                {
                    grid.DrawToBitmap(shown, new Rectangle(Point.Empty, grid.Size));
                    graphics.Clear(Color.White);
                    TextRenderer.DrawText(graphics, text, cell.InheritedStyle.Font, Point.Empty, Color.Black, TextFormatFlags.NoPrefix);
                    Assert.InRange(InkWidth(shown, bounds), InkWidth(expected, new Rectangle(Point.Empty, bounds.Size)) - 1, InkWidth(expected, new Rectangle(Point.Empty, bounds.Size)) + 1);
                }
                control.Dispose();
            }
        }

        /// <summary>Neuer Eintrag opens the Visitenkarte with each tab's boxes laid out across the whole tab, not in a new page's 200x100.</summary>
        [Fact]
        public void NewEntryOpensTheVisitenkarteWithItsBoxesFillingEachTab()
        {
            using (var form = new Form { Size = new Size(1000, 400) })
            {
                var control = new PhoneBookControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.Init(this.Session.PhoneBookController, this.Session.StateController);
                form.Show();
                Member<BarButtonItem>(control, "newToolStripButton").PerformClick();
                using (var card = Member<Form>(control, "formStandingDataDetails"))
                {
                    var tabs = All(card).OfType<TabControl>().Single();
                    Func<TabPage, int> reach = page => page.Controls.Cast<Control>().Select(c => c.Right).DefaultIfEmpty(0).Max();
                    StandInSession.PumpUntil(() => card.Visible && tabs.TabPages.Cast<TabPage>().All(page => page.Width > 400 && reach(page) > page.Width - 20),
                        string.Join(", ", tabs.TabPages.Cast<TabPage>().Select(page => $"{page.Text} {page.Size} reached to {reach(page)}")));
                }
                control.Dispose();
            }
        }

        /// <summary>A double click on a found entry opens its Visitenkarte at the size its layout is designed at, every box readable.</summary>
        [Fact]
        public void DoubleClickedEntryOpensItsVisitenkarteWithReadableBoxes()
        {
            using (var form = new Form { Size = new Size(1000, 400) })
            {
                var control = this.PhoneBookSearchedIn(form, "muster");
                var grid = (DataGridView)Member<global::DevExpress.XtraGrid.GridControl>(control, "hoverDataGridView").Controls[0];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });

                var details = Member<StandingDataDetailsControl>(control, "standingDataDetailsControl");
                var boxes = All(details).OfType<global::DevExpress.XtraEditors.TextEdit>().ToList();
                StandInSession.PumpUntil(() => details.FindForm()?.Visible == true && boxes.All(box => box.Width > 60),
                    string.Join(", ", boxes.Select(box => $"{box.Name} {box.Width}")));
                Assert.Equal("Mustermann", StandInSession.Field<Control>(details, "textBoxLastName").Text);
                details.FindForm().Close();
                control.Dispose();
            }
        }

        /// <summary>The phone book shown in the form given, searched for the surname given, its answer in the grid.</summary>
        private PhoneBookControl PhoneBookSearchedIn(Form form, string surname)
        {
            var control = new PhoneBookControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            control.Init(this.Session.PhoneBookController, this.Session.StateController);
            form.Show();
            var sent = Member<List<string>>(control, "phoneBookRequests");
            Member<BarEditItem>(control, "textBoxSurName").EditValue = surname;
            Member<BarButtonItem>(control, "searchToolStripButton").PerformClick();
            StandInSession.PumpUntil(() => sent.Count == 0, "no phone book answer");
            return control;
        }

        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>How far the dark pixels of the area reach from left to right.</summary>
        private static int InkWidth(Bitmap bitmap, Rectangle area)
        {
            var inked = Enumerable.Range(area.Left, area.Width - 2).Where(x => Enumerable.Range(area.Top + 2, area.Height - 4).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.5f)).ToList();
            return inked.Count == 0 ? 0 : inked.Last() - inked.First();
        }

        [Fact]
        public void OfferedCallGetsTheCallersStandingData()
        {
            Call contact = null;
            EventHandler<CallHandlerEventArgs> filled = (sender, args) => contact = args.Call;
            this.Session.CallController.ContactDataResponse += filled;

            var call = this.OfferCall("0407654321");

            StandInSession.PumpUntil(() => contact == call, "no standing data");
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
            StandInSession.PumpUntil(() => history != null, "no agent call history");
            var last = history.Calls.First();
            Assert.Equal("0221555666", last.PhoneNumber);
            Assert.Equal("Weber", Assert.Single(last.StandingDataEntrys).LastName);

            List<AgentClient.Core.Acd.CallHistory.CallHistoryEntry> contactHistory = null;
            this.Session.ContactHistoryController.CallHistoryChanged += (sender, args) => contactHistory = args.CallHistoryEntrys;
            this.Session.ContactHistoryController.GetCallHistory(new[] { "0221555666", string.Empty, string.Empty, string.Empty });
            StandInSession.PumpUntil(() => contactHistory != null && contactHistory.Count > 0, "no contact history");
            Assert.All(contactHistory, e => Assert.Equal(AcdCallStatus.NoConnectInbound, e.CallStatus));
        }

        [Fact]
        public void QueuedCallIsListedAndPickingItOffersIt()
        {
            this.Session.CallController.SetReady();
            Assert.StartsWith("usage: queue", this.StandIn.Command("queue Support"));
            Assert.Contains("waits in Hotline", this.StandIn.Command("queue Hotline 0301234567"));
            var picking = this.Session.ContactPickingController;
            List<PickAbleItem> items = null;
            picking.DataRefreshed += (sender, args) => items = args.PickAbleItems;
            StandInSession.PumpUntil(() => picking.AbleToPickCall, "picking not possible");

            picking.QueryPickableItems(ContactPickingChannel.Call);
            StandInSession.PumpUntil(() => items != null && items.Count > 0, "no pickable calls");
            var waiting = Assert.Single(items);
            Assert.Equal("0301234567", waiting.From);
            Call call = null;
            this.Session.CallController.InboundCall += (sender, args) => call = args.Call;
            picking.PickContactItem(waiting);

            StandInSession.PumpUntil(() => call != null, "picked call not offered");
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
            StandInSession.PumpUntil(() => loaded != null, "no guideline");
            Assert.Equal(new[] { "Erste Seite", "Abschluss" }, loaded.GuidelinePageDataList.Select(p => p.Name));

            var printed = new ConsoleLog();
            var console = Console.Out;
            Console.SetOut(printed);
            try
            {
                var result = new GuidelineResult(1);
                var answer = new ElementResult(2);
                answer.Add(new ElementResultValue(-1, "K-1001", string.Empty));
                result.Add(answer);
                guidelines.UpdateGuidelineResult(call, result);
                StandInSession.PumpUntil(() => printed.ToString().Contains("guideline 1 of call"), "answers not taken");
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
            StandInSession.PumpUntil(() => state.AbleToStartRecording, "recording not possible while connected");
            state.StartVoiceRecording();
            StandInSession.PumpUntil(() => state.AbleToStopRecording, "not recording");
            state.StopVoiceRecording();
            StandInSession.PumpUntil(() => !state.AbleToStopRecording, "still recording");
        }

        [Fact]
        public void InfoTextShowsAndTheNextReplacesIt()
        {
            var shown = new List<string>();
            this.Session.CallController.TextInformationForClient += (sender, args) => shown.Add(args.StringValue);

            Assert.Equal("no logged-in agent bob", this.StandIn.Command("info bob Hallo"));
            this.StandIn.Command("info alice Kunde VIP, Vertrag 4711");
            this.StandIn.Command("info alice Rückruf vereinbart");

            StandInSession.PumpUntil(() => shown.Count == 2, "no info text");
            Assert.Equal(new[] { "Kunde VIP, Vertrag 4711", "Rückruf vereinbart" }, shown);
        }

        [Fact]
        public void PhoneBookKeepsANewEntryAndAnEditedCommentForTheNextSearch()
        {
            var phoneBook = this.Session.PhoneBookController;
            StandingDataEntry added = null;
            phoneBook.StandingDataEntryAdded += (sender, args) => added = args.Entry;
            var entry = new StandingDataEntry("0361777888") { LastName = "Neumann", FirstName = "Lena" };
            phoneBook.AddStandingData(entry);
            StandInSession.PumpUntil(() => added == entry && entry.Id > 0, "entry not added");
            entry.Comment = "Neukundin seit Dezember";
            phoneBook.UpdateStandingData(entry);

            PhoneBookResponse found = null;
            phoneBook.PhoneBookResponseReceived += (sender, args) => found = args.Response;
            var search = new SearchCriteria(PhoneBookType.Global);
            search.AddCriteria(SearchCriteria.SearchCriterion.Bemerkung, "neukundin");
            phoneBook.InquirePhoneBookEntries(search);
            StandInSession.PumpUntil(() => found != null, "no phone book answer");
            var hit = Assert.Single(found.Entrys);
            Assert.Equal(new[] { "Neumann", "0361777888", "Neukundin seit Dezember" }, new[] { hit.LastName, hit.Number1, hit.Comment });
        }

        [Fact]
        public void BrowserOpensTheAddressTheServerSends()
        {
            var browser = new ClientWebBrowserControl();
            browser.Initialize(this.Session, null);
            Assert.StartsWith("usage:", this.StandIn.Command("browser alice"));
            Assert.Equal("browser of alice sent to kunden.example/suche?nr=0407654321", this.StandIn.Command("browser alice kunden.example/suche?nr=0407654321"));

            StandInSession.PumpUntil(() => StandInSession.Field<Uri>(browser, "CurrentUri") != null, "no address in the browser");
            Assert.Equal("http://kunden.example/suche?nr=0407654321", StandInSession.Field<Uri>(browser, "CurrentUri").AbsoluteUri);
            browser.Dispose();
        }

        [Fact]
        public void ScriptStartsOnTheClient()
        {
            string code = null;
            this.Session.CallController.ExecScript += (sender, args) => code = args.Code;

            Assert.StartsWith("no script", this.StandIn.Command("script alice Unbekannt"));
            Assert.Equal("script Begruessung started on alice", this.StandIn.Command("script alice Begruessung"));

            StandInSession.PumpUntil(() => code != null, "script not started");
            Assert.Equal("SetLabel 0,0,\"l1\",\"Hallo Kunde\"", code);
        }
    }
}
