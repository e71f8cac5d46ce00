namespace AgentClient.Tests.Ums
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using AcdServer;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums;
    using Xunit;

    /// <summary>
    /// E-mails, chats, text modules, e-mail qualifying and messenger jobs as the client's own
    /// session classes take them from the agent server stand-in and its mail server (in-process,
    /// 127.0.0.1), with alice logged in through the login form. Mono's forms share one message
    /// queue, so these run alone, as FormLoginTests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class UmsTests : IDisposable
    {
        private readonly Roster roster;
        private readonly AgentServer server;
        private readonly FormLogin form;
        private readonly AcdSession session;
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter consoleBefore = Console.Out;
        private AgentClient.Core.Common.Agent loggedIn;

        public UmsTests()
        {
            var folder = Path.GetDirectoryName(typeof(AgentServer).Assembly.Location);
            this.roster = Roster.Load(Path.Combine(folder, "agents.txt"));
            this.server = new AgentServer(this.roster) { DataFolder = folder };
            int port;
            for (var random = new Random(); ; )
            {
                try
                {
                    // Below 32768 (ClientInitData keeps ports as short); the mail server takes the next one.
                    port = random.Next(20000, 32000) & ~1;
                    this.server.Start(port);
                    break;
                }
                catch (SocketException)
                {
                }
            }

            Console.SetOut(this.console);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            this.form = new FormLogin(configuration, info, LicenseType.Normal);
            this.form.AgentLoggedIn += (sender, args) => this.loggedIn = args.Agent;
            this.form.Show();
            var login = (Button)this.form.Controls["simpleButtonLogin"];
            Assert.True(this.PumpUntil(() => login.Enabled), "not connected");
            this.form.Controls["textEditUser"].Text = "alice";
            this.form.Controls["textEditPassword"].Text = "alice1";
            login.PerformClick();
            Assert.True(this.PumpUntil(() => this.loggedIn != null), "not logged in");
            this.session = (AcdSession)Session.CreateSession(this.loggedIn, LicenseType.Normal);
            Assert.True(this.PumpUntil(() => this.session.ReadyForService && this.session.EmsController.GetChatUrl() != null), "session not ready");
        }

        public void Dispose()
        {
            this.session?.Dispose();
            this.loggedIn?.Dispose();
            this.form.Close();
            this.server.Stop();
            Console.SetOut(this.consoleBefore);
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private bool PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>Offers an item by the typed command and waits until the client has fetched its transaction.</summary>
        private void Offer(string command)
        {
            this.server.Command(command);
            var ems = this.session.EmsController;
            Assert.True(this.PumpUntil(() => ems.CurrentTransaction != null && ems.UmsStateValue == UmsStateValues.WaitingForUms), "no transaction for " + command);
        }

        private void Accept()
        {
            this.session.StateController.StartDataSetAgentProcessing();
            Assert.True(this.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.ProcessingUms), "not accepted");
        }

        [Fact]
        public void MailIsReadAnsweredWithAnAttachmentAndClosed()
        {
            this.Offer("mail alice customer@example.org Question about invoice | Please send a copy of invoice 4711.");
            Assert.Equal("Question about invoice", this.session.EmsController.CurrentTransaction.Subject);
            Assert.Contains("Please send a copy of invoice 4711.", this.session.EmsController.CurrentTransaction.HtmlText);
            this.Accept();
            Assert.True(this.PumpUntil(() => this.session.StateController.AbleToSendEmsWorkitem), "answer not possible");

            var file = Path.Combine(Path.GetTempPath(), "invoice-4711.txt");
            File.WriteAllText(file, "Invoice 4711");
            this.session.EmsController.AttachmentFiles.Add(new TransactionExternalObject(file));
            var answer = new FormSendEMSMessage(this.session, ViewEmsSendType.MailReply, null, null, false);
            answer.Show();
            answer.Controls["richEditControlMessage"].Text = "Dear customer, the copy is attached.";
            ((Button)answer.Controls.Find("buttonSend", true)[0]).PerformClick();

            Assert.True(this.PumpUntil(() => this.console.ToString().Contains("answer sent")), "answer not sent");
            var reply = this.console.ToString().Split('\n').Single(l => l.StartsWith("mail to_extern"));
            Assert.Contains("to customer@example.org;", reply);
            Assert.Contains("the copy is attached", reply);
            Assert.Contains("attachments: invoice-4711.txt", reply);
            File.Delete(file);
            this.session.StateController.FinishNonVoiceItem(null);
            Assert.True(this.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle), "not closed");
        }

        [Fact]
        public void CancelledMailIsListedForQualifying()
        {
            this.Offer("mail alice other@example.org Complaint | The parcel came late.");
            this.Accept();
            this.session.StateController.MarkUmsMessageUnsuccessfull();
            Assert.True(this.PumpUntil(() => this.session.EmsController.UmsStateValue == UmsStateValues.Idle), "not cancelled");

            var qualifying = this.session.EmailQualifyingController;
            qualifying.StartEmailQualifyingList();
            Assert.True(this.PumpUntil(() => qualifying.UnqualifyEmailList.Count == 1), "no unqualified e-mails");
            Assert.Equal("Complaint", qualifying.UnqualifyEmailList[0].Subject);
            Assert.Equal(new[] { "Invoice question", "Complaint" }, qualifying.EmailQualifyingReasons.Select(r => r.Description));
        }

        [Fact]
        public void AcceptedChatOpensItsAddressInTheClientsBrowser()
        {
            string opened = null;
            this.session.EmsController.OpenChatInternally += (sender, args) => opened = args.CallValue.File;
            this.Offer("chat alice Hello, is anyone there?");
            Assert.Contains("is anyone there?", this.session.EmsController.CurrentTransaction.GetHtmlTextByUuid(this.session.EmsController.CurrentTransaction.LastWorkitemUuid));
            this.Accept();

            Assert.True(this.PumpUntil(() => opened != null), "chat not opened");
            Assert.Equal($"{this.session.EmsController.GetChatUrl()}/chats/{this.session.EmsController.CurrentTransaction.GetUuid()}?action=start&session={this.roster.Find("alice").SessionKey}", opened);
        }

        [Fact]
        public void TextModulesAndMessengerJobsComeFromTheStandInsData()
        {
            var textModules = this.session.TextModuleController;
            Assert.True(this.PumpUntil(() => textModules.TextModuleCollections.SelectMany(c => c.TextModules).Count(m => !string.IsNullOrEmpty(m.TextModuleContent)) == 3), "no text modules");
            Assert.Contains(textModules.TextModuleCollections.SelectMany(c => c.TextModules), m => m.TextModuleName == "Payment reminder" && m.TextModuleContent == "Dear customer, your payment is overdue.");

            this.session.UmsController.RefreshJobOverview();
            Assert.True(this.PumpUntil(() => this.session.UmsController.UmsJobsBindingList.Count == 2), "no messenger jobs");
            Assert.True(this.session.UmsController.UmsJobsBindingList.Single(j => j.Name == "Appointment reminder").IsChannelAvailable(AgentClient.Core.Ums.UmsChannels.UmsChannelKind.Sms));
        }
    }
}
