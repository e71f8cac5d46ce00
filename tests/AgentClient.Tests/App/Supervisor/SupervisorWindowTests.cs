namespace AgentClient.Tests.App.Supervisor
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Controls.AgentMonitorGridView;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>
    /// The supervisor's window and agent monitor on a supervisor session logged in at the
    /// stand-in (bob, the supervisor calls.txt names), as AgentClientContext opens them.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class SupervisorWindowTests : IDisposable
    {
        private readonly StandInSession login = new StandInSession("bob", "bob2", new SupervisorLoginRule(UserType.Supervisor.ToString()), LicenseType.Normal);
        private readonly FormSupervisor form;

        public SupervisorWindowTests()
        {
            this.form = new FormSupervisor((SupervisorSession)this.login.Session, StandInSession.Info);
            this.form.Show();
        }

        public void Dispose()
        {
            this.form.Dispose();
            this.login.Dispose();
        }

        [Fact]
        public void LoggedInSupervisorIsOnlineWithLoginItemsAndMonitorMenus()
        {
            // The logged-in connection is Confirmed: no "no connection" notice, login menu and tool strip enabled.
            StandInSession.PumpUntil(() => !StandInSession.Field<ToolStripStatusLabel>(this.form, "statusLabelConnectionError").Visible, "shown offline");
            Assert.True(StandInSession.Field<ToolStripMenuItem>(this.form, "loginToolStripMenuItem").Enabled);
            Assert.True(StandInSession.Field<Control>(this.form, "supervisorCommonToolStrip").Enabled);

            using (var monitor = new FormSupervisorAgentMonitor(((SupervisorSession)this.login.Session).SupervisorController))
            {
                var strip = (ToolStrip)monitor.Controls["toolStrip"];
                var view = (ToolStripSplitButton)strip.Items[0];
                Assert.Equal(new[] { "settingsStripSplitButton", "toolStripLabelTimeStamp" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Name));
                Assert.Equal(new[] { "tileViewMenuItem", "tableViewMenuItem", "smallViewMenuItem" }, view.DropDownItems.Cast<ToolStripItem>().Take(3).Select(i => i.Name));
                Assert.Equal(4, ((ToolStripMenuItem)view.DropDownItems["statusIconMenuItem"]).DropDownItems.Count);
                Assert.Equal(8, monitor.Controls["agentGridView"].ContextMenuStrip.Items.Count);
            }
        }

        /// <summary>Three columns chosen for the tiles are there again after a visit to the table view.</summary>
        [Fact]
        public void AgentMonitorKeepsItsColumnCountThroughTheTableView()
        {
            using (var monitor = new FormSupervisorAgentMonitor(((SupervisorSession)this.login.Session).SupervisorController))
            {
                var view = (ToolStripSplitButton)((ToolStrip)monitor.Controls["toolStrip"]).Items[0];
                var grid = (AgentClient.App.Controls.AgentMonitorGridView.AgentMonitorGridView)monitor.Controls["agentGridView"];
                view.DropDownItems["tileViewMenuItem"].PerformClick();
                grid.ColumnCount = 3;

                view.DropDownItems["tableViewMenuItem"].PerformClick();
                view.DropDownItems["tileViewMenuItem"].PerformClick();

                Assert.Equal(3, grid.ColumnCount);
            }
        }

        [Fact]
        public void OfflineAgentsAreShownAndHiddenAgainFromTheViewMenu()
        {
            using (var monitor = new FormSupervisorAgentMonitor(((SupervisorSession)this.login.Session).SupervisorController))
            {
                monitor.Show();
                var grid = StandInSession.Field<AgentMonitorGridView>(monitor, "agentGridView");
                var offline = StandInSession.Field<ToolStripMenuItem>(monitor, "showOfflineMenuItem");
                var shown = grid.OfflineAgentsVisible;

                offline.PerformClick();
                Assert.Equal(!shown, grid.OfflineAgentsVisible);
                offline.PerformClick();
                Assert.Equal(shown, grid.OfflineAgentsVisible);
            }
        }
    }
}
