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
    /// The call control (Kontaktsteuerung) of an agent logged in at the agent server stand-in: the
    /// number typed into its target field is the one Anrufen hands the session to dial.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormCallControlTests
    {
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

        [Fact]
        public void TypedTargetIsWhatMakeCallDials()
        {
            var server = new AgentServer(Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt")));
            var port = 0;
            for (var random = new Random(); port == 0; )
            {
                try
                {
                    port = random.Next(20000, 32000);
                    server.Start(port);
                }
                catch (SocketException)
                {
                    port = 0;
                }
            }

            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            AgentClient.Core.Common.Agent agent = null;
            AcdSession session = null;
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            try
            {
                using (var login = new FormLogin(configuration, info, LicenseType.Normal))
                {
                    login.AgentLoggedIn += (sender, args) => agent = args.Agent;
                    login.Show();
                    var button = (Button)login.Controls["simpleButtonLogin"];
                    Assert.True(PumpUntil(() => button.Enabled), "not connected");
                    login.Controls["textEditUser"].Text = "alice";
                    login.Controls["textEditPassword"].Text = "alice1";
                    button.PerformClick();
                    Assert.True(PumpUntil(() => agent != null), "not logged in");
                }

                session = (AcdSession)Session.CreateSession(agent, LicenseType.Normal);
                Assert.True(PumpUntil(() => session.ReadyForService), "session not ready");
                using (var form = new FormCallControl(session, null))
                {
                    form.Size = new System.Drawing.Size(900, 500);
                    form.Show();
                    var target = form.Controls.Find("comboBoxTarget", true)[0];
                    Assert.True(PumpUntil(() => target.Visible && target.Width > 100 && target.Height > 15), $"target field {target.Bounds}");

                    target.Text = "0301234567";

                    Assert.Equal("0301234567", form.GetCallSetupInformation().Target.DialableAddress);
                }
            }
            finally
            {
                session?.Dispose();
                agent?.Dispose();
                server.Stop();
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }
    }
}
