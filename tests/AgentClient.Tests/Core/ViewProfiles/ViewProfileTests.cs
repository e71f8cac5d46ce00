namespace AgentClient.Tests.Core.ViewProfiles
{
    using System;
    using System.Linq;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.ViewProfiles;
    using AgentClient.Tests.App;
    using Xunit;

    [Collection(nameof(FormLoginTests))]
    public class ViewProfileTests
    {
        [Fact]
        public void DefaultLayoutsJoinedAsTabsReadBackAsATabView()
        {
            ViewProfile acd = DefaultProfile.CreateDefaultAcdProfile("Acd", ProfileTypes.Agent);
            ViewProfile dialer = DefaultProfile.CreateDefaultDialerProfile("Dialer");
            Assert.False(acd.IsTabView);
            Assert.Contains("FormCallControl", acd.Data);

            ViewProfile tabs = ViewProfile.CreateTabView("Tabs", new[] { acd, dialer });
            var readBack = new ViewProfile("Tabs", ProfileTypes.Agent, tabs.Data);

            Assert.True(readBack.IsTabView);
            Assert.Equal(new[] { "Acd", "Dialer" }, readBack.TabViewList.Select(t => t.Name).ToArray());
            // Data reads the active tab, which is the first one.
            Assert.Contains("FormCallControl", readBack.CurrentProfile.Data);
        }

        [Fact]
        public void SavedProfileIsListedAndRestoredAtTheNextLogin()
        {
            using (var standIn = new StandInSession())
            {
                var log = standIn.CaptureConsole();
                var first = standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal);
                var session = (AcdSession)standIn.OpenSession(first, LicenseType.Normal);
                StandInSession.PumpUntil(() => session.ReadyForService && session.ViewProfileController.Initialized, "first session not ready");
                var saved = DefaultProfile.CreateDefaultAcdProfile("Kompakt", ProfileTypes.Agent);
                session.ViewProfileController.UpdateViewProfiles(saved, null);
                StandInSession.PumpUntil(() => log.ToString().Contains("<- ViewProfileUpdate"), "not saved");
                session.Dispose();
                first.Dispose();

                var again = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => again.ReadyForService && again.ViewProfileController.DefaultViewProfile?.Name == "Kompakt", "saved profile not restored");
                Assert.Equal(saved.Data, again.ViewProfileController.DefaultViewProfile.Data);
            }
        }

        [Fact]
        public void LayoutsJoinedAsTabsKeepAFormCacheStoredOnTheSecondTab()
        {
            using (var standIn = new StandInSession())
            {
                var session = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => session.ReadyForService && session.ViewProfileController.Initialized, "session not ready");
                var views = session.ViewProfileController;
                // A saved layout whose name sorts after the tab view's, then Ansicht > TabView erzeugen.
                views.UpdateViewProfiles(DefaultProfile.CreateDefaultAcdProfile("Zentrale", ProfileTypes.Agent), null);
                views.AddAllNonTabProfiles();
                Assert.True(views.Current.IsTabView);
                Assert.True(views.Current.TabViewList.Count > 1);

                // The second tab shown, a form there caches its state and reads it back.
                views.Current.ActiveTabUuid = views.Current.TabViewList[1].Uuid;
                var cache = new CacheForm();
                views.SetCacheForm(typeof(CacheForm), cache);
                Assert.Same(cache, views.GetCacheForm(typeof(CacheForm)));
            }
        }

        [Fact]
        public void DialerLayoutOfTheSameNameLeavesTheAcdLayoutAsItWas()
        {
            using (var standIn = new StandInSession())
            {
                var log = standIn.CaptureConsole();
                var port = standIn.InitData.ServerPort1;
                var dialer = ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
                var acdLayout = DefaultProfile.CreateDefaultAcdProfile("Alice Example", ProfileTypes.Agent);
                var dialerLayout = ViewProfile.CreateTabView("Alice Example", new[] { DefaultProfile.CreateDefaultDialerProfile("Vorschau") });

                // A login at the ACD (null) or at the dialer, as the login form makes it, once its session is ready.
                TelephonySession LogIn(ClientInitData initData)
                {
                    var session = (TelephonySession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal, initData), LicenseType.Normal);
                    StandInSession.PumpUntil(() => session.ReadyForService && session.ViewProfileController.Initialized, "session not ready");
                    return session;
                }

                void Close(TelephonySession session)
                {
                    session.Dispose();
                    session.Agent.Dispose();
                    StandInSession.PumpUntil(() => standIn.Roster.Find("alice").Connection == null, "still connected");
                }

                // Each session saves its layout under the agent's name, as the main window does when it closes.
                foreach (var (initData, layout, saves) in new[] { ((ClientInitData)null, acdLayout, 1), (dialer, dialerLayout, 2) })
                {
                    var session = LogIn(initData);
                    session.ViewProfileController.UpdateViewProfiles(layout, null);
                    StandInSession.PumpUntil(() => log.ToString().Split(new[] { "<- ViewProfileUpdate" }, StringSplitOptions.None).Length > saves, "not saved");
                    Close(session);
                }

                var again = LogIn(dialer);
                Assert.Equal(dialerLayout.Data, again.ViewProfileController.DefaultViewProfile.Data);
                Close(again);
                Assert.Equal(acdLayout.Data, LogIn(null).ViewProfileController.DefaultViewProfile.Data);
            }
        }

        [Fact]
        public void SupervisorLayoutOfTheSameLoginAndNameLeavesTheAgentLayoutAsItWas()
        {
            using (var standIn = new StandInSession(Service.OM))
            {
                var log = standIn.CaptureConsole();
                var agentLayout = ViewProfile.CreateTabView("Bob Example", new[] { DefaultProfile.CreateDefaultDialerProfile("Vorschau") });
                var supervisorLayout = DefaultProfile.CreateDefaultSupervisorProfile("Bob Example");

                // Bob at the dialer as agent or as supervisor, once ready, saves the layout given (as the window does when it closes) and
                // closes; returns the layout he was served.
                ViewProfile SaveAndClose(LoginRule rule, ViewProfile layout, int saves)
                {
                    var agent = standIn.LogIn("bob", "bob2", rule, LicenseType.Normal);
                    StandInSession.PumpUntil(() => agent.AgentOnlineState == AgentOnlineStates.OnlineReady, "bob not online");
                    var session = standIn.OpenSession(agent, LicenseType.Normal);
                    var views = (session as TelephonySession)?.ViewProfileController ?? ((SupervisorSession)session).ViewProfileController;
                    StandInSession.PumpUntil(() => session.ReadyForService && views.Initialized, "session not ready");
                    var served = views.DefaultViewProfile;
                    views.UpdateViewProfiles(layout, null);
                    StandInSession.PumpUntil(() => log.ToString().Split(new[] { "<- ViewProfileUpdate" }, StringSplitOptions.None).Length > saves, "not saved");
                    session.Dispose();
                    agent.Dispose();
                    StandInSession.PumpUntil(() => standIn.Roster.Find("bob").Connection == null, "still connected");
                    return served;
                }

                SaveAndClose(new AgentLoginRule("agent"), agentLayout, 1);
                Assert.Equal(supervisorLayout.Data, SaveAndClose(new SupervisorLoginRule("supervisor"), supervisorLayout, 2).Data);
                Assert.Equal(agentLayout.Data, SaveAndClose(new AgentLoginRule("agent"), agentLayout, 3).Data);
            }
        }
    }
}
