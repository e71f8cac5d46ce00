namespace AgentClient.Tests.App.Supervisor
{
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd.AgentMonitor;
    using AgentClient.Core.Acd.GroupData;
    using AgentClient.Core.Communication;
    using Xunit;

    public class AgentMonitorFilterFormTests
    {
        [Fact]
        public void CheckedRowsGoToTheListOfTheirType()
        {
            using (var form = new FormAgentMonitorFilter())
            {
                ListView white = List(form, "listViewWhite");
                ListView black = List(form, "listViewBlack");
                var agent = new AgentMonitorItem(new DataItems(new[] { "7", "Anna", "100", "", "", "" }));
                white.Items.Add(new FilterItem(new AcdGroup(3, "Sales", default, "", null), FilterItem.FilterItemType.Group)).Checked = true;
                white.Items.Add(new FilterItem(agent)).Checked = true;
                black.Items.Add(new FilterItem(agent)).Checked = true;

                AgentMonitorFilter filter = form.GetFilter();

                Assert.Equal(new[] { 3 }, filter.SelectedGroups);
                Assert.Equal(new[] { 7 }, filter.SelectedAgents);
                Assert.Equal(new[] { 7 }, filter.BlackListAgents);
            }
        }

        private static ListView List(FormAgentMonitorFilter form, string name) =>
            (ListView)typeof(FormAgentMonitorFilter).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }
}
