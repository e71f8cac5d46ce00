namespace AgentClient.Tests.DevExpress
{
    using System.Linq;
    using AgentClient.App.Resources;
    using AgentClient.Core.Resources;
    using global::DevExpress.XtraGrid.Columns;
    using global::DevExpress.XtraGrid.Localization;
    using global::DevExpress.XtraGrid.Menu;
    using global::DevExpress.XtraGrid.Views.Grid;
    using Xunit;

    public class GridLocalizerTests
    {
        [Fact]
        public void ColumnMenuShowsTheCaptionsOfTheClientsGridLocalizer()
        {
            GridLocalizer.Active = new DevExpressGridLocalizer();
            var view = new GridView();
            var column = new GridColumn { FieldName = "Name" };
            view.Columns.Add(column);

            var menu = new GridViewColumnMenu(view, column);

            var sortAscending = menu.Items.Single(item => (GridStringId)item.Tag == GridStringId.MenuColumnSortAscending);
            Assert.Equal(Captions.Sortieren_auf, sortAscending.Caption);
        }
    }
}
