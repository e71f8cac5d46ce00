namespace AgentClient.Tests.Core.ViewProfiles
{
    using System.Linq;
    using AgentClient.Core.ViewProfiles;
    using Xunit;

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
    }
}
