namespace AgentClient.Tests.App
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using AgentServer = AcdServer.AgentServer;
    using Roster = AcdServer.Roster;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;

    /// <summary>
    /// A session of the stand-in's agent alice (or of the agent named), logged in the way the login
    /// form does it (the agent made for the chosen rule, connected, logged in with its rule) and
    /// ready for service, for the windows AgentClientContext opens on it.
    /// </summary>
    internal sealed class StandInSession : IDisposable
    {
        private readonly AgentServer server = new AgentServer(Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt")));

        public StandInSession(LoginRule rule, LicenseType licenseType, string login = "alice", string password = "alice1")
        {
            // ClientInitData keeps ports as short, so the port is taken below 32768.
            var random = new Random();
            int port;
            while (!this.TryStart(port = random.Next(20000, 32000)))
            {
            }

            // As in FormLoginTests: the agent's events come on its own threads, marshalled by the forms.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            var initData = ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
            var agent = AgentClient.Core.Common.Agent.CreateAgent(initData.Service, rule.UserType);
            var confirmed = false;
            agent.LoginConfirmed += (sender, args) => confirmed = true;
            agent.Init(initData);
            PumpUntil(() => agent.AgentOnlineState == AgentOnlineStates.ServerAuthentication, "not connected");
            agent.Login(new LoginData(initData.CustomerId, string.Empty, login, password, rule, licenseType, false));
            PumpUntil(() => confirmed, "not logged in");
            this.Session = AgentClient.Core.Session.Session.CreateSession(agent, licenseType);
            PumpUntil(() => this.Session.ReadyForService, "session not ready");
        }

        public Session Session { get; }

        /// <summary>A command typed at the stand-in's console (e.g. "call alice 030111").</summary>
        public string Command(string line) => this.server.Command(line);

        public static void PumpUntil(Func<bool> condition, string failure)
        {
            var watch = Stopwatch.StartNew();
            bool met;
            while (!(met = condition()) && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            Xunit.Assert.True(met, failure);
        }

        /// <summary>A designer field of a window or control, by its name.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }

            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            this.Session?.Dispose();
            this.server.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private bool TryStart(int port)
        {
            try
            {
                this.server.Start(port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
