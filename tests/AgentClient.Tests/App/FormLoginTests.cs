namespace AgentClient.Tests.App
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using AcdServer;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>
    /// The login dialog logs in at the agent server stand-in on 127.0.0.1 with the agents it ships
    /// with (agents.txt), the way an agent does: fill in the fields and press Login. Mono's forms
    /// share one message queue, so these run alone, after the tests that run side by side.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    [CollectionDefinition(nameof(FormLoginTests), DisableParallelization = true)]
    public class FormLoginTests : IDisposable
    {
        private readonly AgentServer server = new AgentServer(Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt")));
        private readonly FormLogin form;
        private AgentClient.Core.Common.Agent loggedIn;

        public FormLoginTests()
        {
            int port;
            // ClientInitData keeps ports as short, so the port is taken below 32768.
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

            // Mono marshals every forms synchronization context through one control, made on the
            // first thread that showed a form; this thread is another one, so the agent's events
            // come on its own threads and the form marshals them itself.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            this.form = new FormLogin(configuration, info, LicenseType.Normal);
            this.form.AgentLoggedIn += (sender, args) => this.loggedIn = args.Agent;
            this.form.Show();
        }

        public void Dispose()
        {
            this.loggedIn?.Dispose();
            this.form.Close();
            this.server.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private Control Field(string name) => this.form.Controls[name];

        /// <summary>Fills in the fields and presses Login once connected; returns when the answer is in.</summary>
        private void LogIn(string user, string password)
        {
            var login = (Button)this.Field("simpleButtonLogin");
            Assert.True(this.PumpUntil(() => login.Enabled), "not connected");
            this.Field("textEditUser").Text = user;
            this.Field("textEditPassword").Text = password;
            login.PerformClick();
            Assert.False(login.Enabled);
            Assert.True(this.PumpUntil(() => this.loggedIn != null || login.Enabled), "no login answer");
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

        [Fact]
        public void KnownAgentIsHandedOnAndItsSessionGetsReady()
        {
            this.LogIn("alice", "alice1");

            Assert.Equal(101, this.loggedIn.GetAgentId());
            // AgentClientContext opens the main window once the agent's session is ready for service.
            var session = Session.CreateSession(this.loggedIn, LicenseType.Normal);
            Assert.True(this.PumpUntil(() => session.ReadyForService), "session not ready");
            session.Dispose();
        }

        [Fact]
        public void WrongPasswordShowsTheClientsMessage()
        {
            this.LogIn("alice", "wrong");

            Assert.Null(this.loggedIn);
            Assert.Equal("Die von Ihnen eingegebenen Anmeldedaten sind ungültig", this.Field("labelControlMessage").Text);
        }
    }
}
