namespace AgentClient.Tests.App
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.RemoteAgent;
    using AgentClient.Core.Session;
    using GridView = global::DevExpress.XtraGrid.Views.Grid.GridView;
    using XtraForm = global::DevExpress.XtraEditors.XtraForm;
    using Xunit;

    /// <summary>
    /// The supervisor's notices (Usermitteilung) of alice logged in at the stand-in, shown as the
    /// main window shows them: a new window for a notice that no open window takes.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormAgentMessageTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal);
        private readonly XtraForm owner = new XtraForm();

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.OfType<FormAgentMessage>().ToList())
                form.Close();
            this.owner.Close();
            this.standIn.Dispose();
        }

        [Fact]
        public void NoticeComingWhileTheWindowIsOpenShowsInIt()
        {
            var session = (TelephonySession)this.standIn.Session;
            var controller = session.CreateAgentMessageController();
            // The owner stands for the main window, on whose thread the controller's events come.
            this.owner.Show();
            controller.SynchronizingObject = this.owner;
            controller.AgentMessageForNewFormReceivedEventHandler += (sender, args) =>
                new FormAgentMessage(session.MessagesForAgent, controller) { Owner = this.owner }.Show();

            this.standIn.Command("notice alice Team meeting at 15:00");
            StandInSession.PumpUntil(() => Application.OpenForms.OfType<FormAgentMessage>().Any(f => f.Visible), "no notice window");
            var grid = StandInSession.Field<GridView>(Application.OpenForms.OfType<FormAgentMessage>().Single(), "gridView");
            Assert.Equal(1, grid.RowCount);

            this.standIn.Command("notice alice Please update your break reasons");
            StandInSession.PumpUntil(() => grid.RowCount == 2, "second notice not shown in the open window");
            Assert.Equal("Please update your break reasons", ((MessageForAgent)grid.GetRow(0)).Message);
            Assert.Single(Application.OpenForms.OfType<FormAgentMessage>());
        }
    }
}
