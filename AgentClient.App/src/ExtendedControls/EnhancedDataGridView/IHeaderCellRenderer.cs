using System.Windows.Forms;
using AgentClient.App.CustomEventArgs;
using CaseCustom = AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    /// <summary>
    /// Paints the header parts of a grid: the column and row header cells one at a time, plus the
    /// header strips lying outside the cells.
    /// </summary>
    interface IHeaderCellRenderer
    {
        /// <summary>
        /// Performs the background painting for a column header cell.
        /// </summary>
        /// <param name="eventArgs">The <see cref="DataGridViewCellPaintingEventArgs" /> that contains the event data.</param>
        /// <param name="mouseStatus">Current state of the mouse</param>
        void PaintColumnHeaderCellBackground(DataGridViewCellPaintingEventArgs eventArgs, CellMouseStates mouseStatus);
        /// <summary>
        /// Performs the background painting for a row header cell.
        /// </summary>
        /// <param name="eventArgs">The <see cref="DataGridViewCellPaintingEventArgs" /> that contains the event data.</param>
        /// <param name="mouseStatus">Current state of the mouse</param>
        void PaintRowHeaderCellBackground(DataGridViewCellPaintingEventArgs eventArgs, CellMouseStates mouseStatus);
        /// <summary>
        /// Paints the column header band beyond the last column, where no header cell exists to
        /// raise cell painting.
        /// </summary>
        void PaintOuterColumnHeaderCellBackgrounds(PaintBackgroundEventArgs eventArgs, DataGridView dataGridView);
        /// <summary>
        /// Paints the row header band below the last row, which no row header cell covers.
        /// </summary>
        void PaintOuterRowHeaderCellBackgrounds(PaintBackgroundEventArgs eventArgs, DataGridView dataGridView);
    }

}
