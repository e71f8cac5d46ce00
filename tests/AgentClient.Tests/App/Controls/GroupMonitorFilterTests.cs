namespace AgentClient.Tests.App.Controls
{
    using AgentClient.App;
    using AgentClient.Core.Communication;
    using Xunit;

    public class GroupMonitorFilterTests
    {
        [Fact]
        public void LayoutFilterGivesFlagGroupsAndSummaries()
        {
            char s1 = PowerMessage.S[1], s2 = PowerMessage.S[2];
            string serialized = "1" + s1 + "3" + s2 + "7" + s2 + s1 + "900" + s2;

            var filter = new GroupMonitorFilter(serialized);

            Assert.True(filter.Active);
            Assert.Equal(new[] { 3, 7 }, filter.VisibleGroups);
            Assert.Equal(new[] { 900 }, filter.VisibleSummarys);
        }
    }
}
