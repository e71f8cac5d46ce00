/*
 * Adds a hover painter to the end of the inherited painter chain and passes on the cell that
 * callers report as hovered.
 */
using System.Windows.Forms;
using AgentClient.App.ExtendedControls.EnhancedDataGridView;
using DevExpress.XtraGrid.Views.Grid;


namespace AgentClient.App.Controls
{
    public class HoverDataGridView : ClientDataGridView
    {
        private readonly HoverRowPainter hoverRowPainter;

        public HoverDataGridView()
        {
            hoverRowPainter = new HoverRowPainter();
            // Appends after the row header painter through the base setter.
            SuccessorDecorator = hoverRowPainter;
            // Gives the painter a reference back to this grid.
            hoverRowPainter.DataGridView = this;
            DrawCellsWithNullValue = false;

            // performance tuning
            DoubleBuffered = true;
        }

        internal void SetHoverRowCell(DataGridViewCell dataGridViewCell)
        {
            hoverRowPainter.SetHoverRowCell(dataGridViewCell);
        }
    }
}
