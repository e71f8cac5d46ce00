namespace AgentClient.Tests.App.Controls
{
    using System.Linq;
    using System.Reflection;
    using AgentClient.App.Controls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd.GroupBlocking;
    using AgentClient.Core.Acd.GroupMonitor;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using DevExpress.XtraGrid.Columns;
    using Xunit;

    /// <summary>The group monitor window (ACD > Gruppen Monitor) on alice's session at the stand-in.</summary>
    [Collection(nameof(FormLoginTests))]
    public class GroupMonitorControlTests
    {
        [Fact]
        public void WarningValueColumnsShowTheValuesTheirPropertyPathsName()
        {
            using (var standIn = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal))
            using (var form = new FormGroupMonitor())
            {
                var session = (AcdSession)standIn.Session;
                session.StateController.LoginAcd(false);
                StandInSession.PumpUntil(() => session.StateController.AbleToSetReady, "Bereit not offered");
                session.StateController.SetReady(false);
                form.MonitorController = session.GroupMonitorController;
                form.Show();

                // Alice, ready, is Hotline's one free agent of one logged in: FieldNames "AgentsAvailableCount.DisplayValue" etc.
                var control = StandInSession.Field<GroupMonitorControl>(form, "groupMonitorControl");
                var view = control.GridView;
                string Cell(string column) => view.GetRowCellDisplayText(view.LocateByValue("GroupName", "Hotline"), StandInSession.Field<GridColumn>(control, column));
                StandInSession.PumpUntil(() => Cell("agentsAvailableCountColumn") == "1", "available agents not shown: " + Cell("agentsAvailableCountColumn"));
                Assert.Equal("100", Cell("currentAvailablePercentColumn"));
                Assert.Equal("0", Cell("queueSlotsCountColumn"));
            }
        }

        [Fact]
        public void AGroupTheServerListsAsBlockedIsShownInactive()
        {
            using (var standIn = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal))
            using (var form = new FormGroupMonitor())
            {
                var session = (AcdSession)standIn.Session;
                form.MonitorController = session.GroupMonitorController;
                form.GroupBlockController = session.GroupBlockController;
                form.Show();
                GroupMonitorItem Hotline() => session.GroupMonitorController.Items.FirstOrDefault(i => i.GroupName == "Hotline");
                StandInSession.PumpUntil(() => Hotline() != null, "Hotline not listed");

                // The block list answer (blocked ids, selected ids, min, max) names Hotline blocked.
                char[] s = PowerMessage.S;
                var response = new GroupBlockListResponse(new PowerHeader(PowerMessageId.AcdGroupBlockingListResponse), Hotline().GroupId.ToString() + s[2] + s[1] + s[1] + "0" + s[1] + "0");
                typeof(GroupBlockController).GetMethod("HandleGroupBlockingListResponse", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(session.GroupBlockController, new object[] { null, response });

                Assert.Equal(Captions.Inaktive_Gruppen, Hotline().GroupActive);
            }
        }
    }
}
