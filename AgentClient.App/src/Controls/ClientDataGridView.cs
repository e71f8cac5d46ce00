/*
 * Sets up a grid whose painting is split across a chain of painters, each linked to the next
 * through SuccessorDecorator, and lets subclasses add to the end of that chain.
 */
using System.Windows.Forms;
using AgentClient.App.ExtendedControls.EnhancedDataGridView;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    public class ClientDataGridView : DataGridViewEnh
    {
        private readonly RowHeaderPainter rowHeaderPainter;

        internal ClientDataGridView()
        {
            var backgroundRowPainter = new BackgroundRowPainter(this);
            var columnRowPainter = new ColumnHeaderPainter(this);
            rowHeaderPainter = new RowHeaderPainter(this);

            // Links background, then column header, then row header painter; only the last is kept
            // in a field, since it is the tail that later decorators attach to.
            backgroundRowPainter.SuccessorDecorator = columnRowPainter;
            columnRowPainter.SuccessorDecorator = rowHeaderPainter;
            DrawCellsWithNullValue = false;
        }

        /// <summary>
        /// Write-only; a subclass uses it to append its own decorator without touching the rest of
        /// the chain.
        /// </summary>
        protected IDataGridViewDecorator SuccessorDecorator
        {
            set => rowHeaderPainter.SuccessorDecorator = value;
        }
    }
}
