namespace AgentClient.Tests.Core.ViewProfiles
{
    using System.Linq;
    using AgentClient.Core.Common;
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
    }
}
