namespace AgentClient.Tests.App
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
    using AgentClient.CrossCutting;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums.UmsChannels;
    using XtraForm = global::DevExpress.XtraEditors.XtraForm;
    using Xunit;

    /// <summary>
    /// The messenger window, opened by the ACD form manager for an agent logged in at the agent
    /// server stand-in whose group allows messages without a call.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormMessengerTests : IDisposable
    {
        private readonly Roster roster = Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt"));
        private readonly AgentServer server;
        private readonly XtraForm owner = new XtraForm();
        private AgentClient.Core.Common.Agent agent;
        private Session session;

        public FormMessengerTests()
        {
            this.server = new AgentServer(this.roster);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.OfType<FormMessenger>().ToList())
                form.Close();
            this.owner.Close();
            this.session?.Dispose();
            this.agent?.Dispose();
            this.server.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>Logs alice in through the login form, as FormLoginTests does, and makes her session.</summary>
        private AcdSession LogIn()
        {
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

            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            using (var login = new FormLogin(configuration, info, LicenseType.Normal))
            {
                login.AgentLoggedIn += (sender, args) => this.agent = args.Agent;
                login.Show();
                var button = (Button)login.Controls["simpleButtonLogin"];
                Assert.True(PumpUntil(() => button.Enabled), "not connected");
                login.Controls["textEditUser"].Text = "alice";
                login.Controls["textEditPassword"].Text = "alice1";
                button.PerformClick();
                Assert.True(PumpUntil(() => this.agent != null), "not logged in");
            }

            this.session = Session.CreateSession(this.agent, LicenseType.Normal);
            Assert.True(PumpUntil(() => this.session.ReadyForService), "session not ready");
            return (AcdSession)this.session;
        }

        [Fact]
        public void MessengerOpensFromTheFormManagerWithItsFieldsLaidOut()
        {
            var acdSession = this.LogIn();
            var group = this.roster.Groups.First(g => this.roster.Find("alice").GroupIds.Contains(g.Id));
            // The group's config, field 6: messages during a call (1) and without one by e-mail or letter (1 + 16).
            var fields = new[] { "0", group.Id.ToString(), DateTime.Now.ToString(GlobalConstantValues.CommonDataTimeFormat), string.Empty, string.Empty, group.Name, "1" + AgentServer.S2 + "17" };
            this.roster.Find("alice").Connection.Send(PowerMessageId.AcdGroupConfigDataResponse, string.Join(AgentServer.S1.ToString(), fields));
            Assert.True(PumpUntil(() => acdSession.StateController.AbleToUseMessenger), "messenger not allowed");

            var manager = new AcdFormManager(null, this.owner, new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty()));
            manager.Frozen = true;
            manager.AcdSession = acdSession;
            Assert.True(manager.MessengerFormPermitted);
            this.owner.Show();
            manager.TryShowMessenger();

            Assert.True(PumpUntil(() => Application.OpenForms.OfType<FormMessenger>().Any(f => f.Visible)), "messenger not shown");
            var messenger = Application.OpenForms.OfType<FormMessenger>().Single();
            Control Find(string name) => messenger.Controls.Find(name, true).Single();
            // E-mail is the first channel: recipient, subject and message show, the letter address not.
            Assert.True(Find("textBoxSubject").Width > 200);
            Assert.True(Find("textBoxMessage").Height > 100);
            Assert.Equal(0, Find("tableLayoutPanelLetterAddress").Height);

            ((RadioButton)Find("radioLetter")).Checked = true;
            Application.DoEvents();
            var name = Find("textBoxName1");
            Assert.True(name.Visible && name.Height > 0 && name.Width > 100, "letter address not shown: " + name.Bounds);

            // Asked again for letters only, the same window fixes the channel and, without a job's
            // address settings, empties the address boxes.
            name.Text = "Meier";
            manager.TryShowMessenger(UmsChannelKind.Letter);
            Assert.Same(messenger, Application.OpenForms.OfType<FormMessenger>().Single());
            Assert.False(Find("radioEmail").Visible);
            Assert.True(name.Visible && name.Height > 0);
            Assert.Equal(string.Empty, name.Text);
        }
    }
}
