namespace AgentClient.Tests.App
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using AgentServer = AcdServer.AgentServer;
    using Roster = AcdServer.Roster;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Agent = AgentClient.Core.Common.Agent;

    /// <summary>
    /// The agent server stand-in (in-process, 127.0.0.1) with the data it ships with, and what the
    /// tests log in on it: agents logged in the way the login form does it (the agent made for the
    /// chosen rule, connected, logged in with its rule) or through the login form itself, and their
    /// sessions, all closed with it. Made with a login, a rule and a licence type, it is that
    /// agent's session, ready for service, for the windows AgentClientContext opens on it.
    /// </summary>
    internal sealed class StandInSession : IDisposable
    {
        private static int nextPort = new Random().Next(20000, 28000) & ~1;
        private readonly List<IDisposable> opened = new List<IDisposable>();
        private readonly string initLine;
        private readonly SynchronizationContext contextBefore;
        private readonly WindowsThread windowsThread = new WindowsThread();
        private TextWriter consoleBefore;

        /// <summary>Starts the stand-in as the agent server of the service given (ACD 1, OM 2).</summary>
        public StandInSession(Service service = Service.ACD)
        {
            this.Roster = Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt"));
            this.Server = new AgentServer(this.Roster);
            int port;
            // Below 32768 (ClientInitData keeps ports as short); the mail server takes the next one. No port serves twice in a
            // run: an agent an earlier test left reconnecting would log in at a later stand-in on its port.
            while (!this.TryStart(port = Interlocked.Add(ref nextPort, 2)))
            {
            }

            // As on the program's UI thread, the agents and sessions made here hand their events to this
            // thread, which makes the windows and runs them while it pumps (PumpUntil). Mono's own forms
            // context, which a window would install, marshals to another thread: it stays off.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            this.contextBefore = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(this.windowsThread);
            this.initLine = $"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;{(int)service};0;;;0;";
            this.InitData = ClientInitData.Deserialize(this.initLine);
        }

        /// <summary>The agent given logged in with the rule and licence type given, the session ready for service.</summary>
        public StandInSession(string user, string password, LoginRule rule, LicenseType licenseType)
            : this()
        {
            this.Session = this.OpenSession(this.LogIn(user, password, rule, licenseType), licenseType);
            PumpUntil(() => this.Session.ReadyForService, "session not ready");
        }

        public AgentServer Server { get; }

        public Roster Roster { get; }

        public ClientInitData InitData { get; }

        public Session Session { get; }

        public static AgentClientApplicationInfo Info => new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());

        /// <summary>A command typed at the stand-in's console (e.g. "call alice 030111").</summary>
        public string Command(string line) => this.Server.Command(line);

        /// <summary>From now until disposed, what the stand-in tells on the console (what it got), for the tests to read.</summary>
        public StringWriter CaptureConsole()
        {
            this.consoleBefore = Console.Out;
            var log = new ConsoleLog(this.consoleBefore);
            Console.SetOut(TextWriter.Synchronized(log));
            return log;
        }

        /// <summary>An agent of the type given, made for the stand-in's service (or the server entry given) and connected, waiting for its login.</summary>
        public Agent Connect(UserType userType, ClientInitData initData = null)
        {
            initData = initData ?? this.InitData;
            var agent = Agent.CreateAgent(initData.Service, userType);
            this.opened.Add(agent);
            agent.Init(initData);
            PumpUntil(() => agent.AgentOnlineState == AgentOnlineStates.ServerAuthentication, "not connected");
            return agent;
        }

        public LoginData LoginData(string user, string password, LoginRule rule, LicenseType licenseType) =>
            new LoginData(this.InitData.CustomerId, string.Empty, user, password, rule, licenseType, false);

        /// <summary>Connects and logs in as the login form does; returns the agent once confirmed.</summary>
        public Agent LogIn(string user, string password, LoginRule rule, LicenseType licenseType, ClientInitData initData = null)
        {
            var agent = this.Connect(rule.UserType, initData);
            var confirmed = false;
            agent.LoginConfirmed += (sender, args) => confirmed = true;
            agent.Login(this.LoginData(user, password, rule, licenseType));
            PumpUntil(() => confirmed, "no login of " + user);
            return agent;
        }

        /// <summary>The login form for the stand-in under the licence type given, shown.</summary>
        public FormLogin ShowLogin(LicenseType licenseType)
        {
            var form = new FormLogin(new AgentServerConfiguration("0;1;0|" + this.initLine), Info, licenseType);
            form.Show();
            return form;
        }

        /// <summary>Fills in the login form's fields and presses Login once connected; returns the agent it hands on, or null, once the answer is in.</summary>
        public Agent LogIn(FormLogin form, string user, string password)
        {
            Agent loggedIn = null;
            EventHandler<AgentEventArgs> handOn = (sender, args) => this.opened.Add(loggedIn = args.Agent);
            form.AgentLoggedIn += handOn;
            var login = (Button)form.Controls["simpleButtonLogin"];
            PumpUntil(() => login.Enabled, "not connected");
            form.Controls["textEditUser"].Text = user;
            form.Controls["textEditPassword"].Text = password;
            login.PerformClick();
            Xunit.Assert.False(login.Enabled);
            PumpUntil(() => loggedIn != null || login.Enabled, "no login answer");
            form.AgentLoggedIn -= handOn;
            return loggedIn;
        }

        /// <summary>Logs in through the login form, which is closed then, as FormLoginTests does; returns the agent.</summary>
        public Agent LogInWithForm(string user, string password, LicenseType licenseType)
        {
            using (var form = this.ShowLogin(licenseType))
            {
                var agent = this.LogIn(form, user, password);
                Xunit.Assert.True(agent != null, "not logged in");
                return agent;
            }
        }

        /// <summary>The session AgentClientContext makes for the agent (closed with this).</summary>
        public Session OpenSession(Agent agent, LicenseType licenseType)
        {
            // Made as the program makes it on its UI thread: an answer the agent got meanwhile (the
            // customer config) reaches the session's handlers only once this thread pumps, when they are all in place.
            var session = AgentClient.Core.Session.Session.CreateSession(agent, licenseType);
            this.opened.Add(session);
            return session;
        }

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
            try
            {
                this.opened.AsEnumerable().Reverse().ToList().ForEach(o => o.Dispose());
            }
            finally
            {
                this.windowsThread.Close();
                this.Server.Stop();
                if (this.consoleBefore != null)
                    Console.SetOut(this.consoleBefore);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                SynchronizationContext.SetSynchronizationContext(this.contextBefore);
            }
        }

        private bool TryStart(int port)
        {
            try
            {
                this.Server.Start(port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
