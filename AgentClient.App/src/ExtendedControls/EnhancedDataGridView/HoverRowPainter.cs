/*
 * Highlights the cell or row under the mouse in a DataGridViewEnh, a single cell in CellSelect
 * mode and the whole row otherwise. CellMouseEnter records the hovered indices and asks the grid
 * to refresh the new and the previous position. CellPainting then fills matching cells gold,
 * paints their content on top and marks the event handled. The hover is cleared when the mouse
 * leaves the grid, or moves past the combined extent of the displayed rows and columns. When the
 * grid is disposed, the painter unsubscribes and drops it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    internal class HoverRowPainter : System.ComponentModel.Component, IDataGridViewDecorator, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private DataGridViewEnh dataGridView;
        /// <summary>
        /// Another decorator that is kept on the same grid as this one. The DataGridView setter
        /// passes each new grid on to it.
        /// </summary>
        private IDataGridViewDecorator successorDecorator;
        /// <summary>
        /// -1 means no row is hovered. Negative indices never match a painted cell.
        /// </summary>
        private int hoverRowIndex = -1;
        /// <summary>
        /// Only used in CellSelect mode. ResetHoverRow leaves it unchanged.
        /// </summary>
        private int hoverColumnIndex = -1;
        /// <summary>
        /// Static, so it is shared by all painters. It is recomputed on each MouseMove just before
        /// it is read.
        /// </summary>
        private static Rectangle dataGridRectangle;

        #region IDataGridViewDecorator Members

        public DataGridViewEnh DataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                // Both helpers check their argument for null but act on the field. The field must
                // therefore still hold the old grid here and the new grid at the next call.
                DeregisterEvents(dataGridView);
                this.dataGridView = value;
                RegisterEvents(dataGridView);

                if (successorDecorator == this)
                    successorDecorator = null;

                // Pushing the grid only when it differs stops decorators that point at each other
                // from setting one another without end.
                if (successorDecorator != null
                    && successorDecorator.DataGridView != this.dataGridView)
                    successorDecorator.DataGridView = this.dataGridView;

                InvokePropertyChanged("DataGridView");
            }
        }

        private void RegisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;
            dataGridView.CellMouseEnter += OnHoverDataGridCellMouseEnter;
            dataGridView.MouseLeave += OnHoverDataGridMouseLeave;

            dataGridView.MouseMove += OnHoverDataGridMouseMove;


            dataGridView.CellPainting += OnCellPainting;
            dataGridView.Disposed += OnDataGridViewDisposed;
        }

        private void DeregisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;
            dataGridView.CellMouseEnter -= OnHoverDataGridCellMouseEnter;
            dataGridView.MouseLeave -= OnHoverDataGridMouseLeave;
            dataGridView.MouseMove -= OnHoverDataGridMouseMove;
            dataGridView.CellPainting -= OnCellPainting;
            dataGridView.Disposed -= OnDataGridViewDisposed;
        }

        #endregion IDataGridViewDecorator Members


        void OnDataGridViewDisposed(object sender, EventArgs eventArgs)
        {
            try
            {
                DeregisterEvents(dataGridView);
                dataGridView = null;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void OnHoverDataGridMouseLeave(object sender, EventArgs eventArgs)
        {
            try
            {
                ResetHoverRow();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        void OnHoverDataGridCellMouseEnter(object sender, DataGridViewCellEventArgs eventArgs)
        {
            try
            {
                // The selection mode decides whether a single cell or the whole row is
                // highlighted.
                if (dataGridView.SelectionMode == DataGridViewSelectionMode.CellSelect)
                    SetHoverCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
                else
                    SetHoverRow(eventArgs.RowIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Lets callers move the hover to a given cell by the same rule as a mouse enter.
        /// </summary>
        internal void SetHoverRowCell(DataGridViewCell dataGridCell)
        {
            try
            {
                if (dataGridView.SelectionMode == DataGridViewSelectionMode.CellSelect)
                    SetHoverCell(dataGridCell.ColumnIndex, dataGridCell.RowIndex);
                else
                    SetHoverRow(dataGridCell.RowIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void SetHoverRow(int rowIndex)
        {
            // Header or negative rows and repeats of the current row do nothing.
            if (rowIndex < 0 || hoverRowIndex == rowIndex)
                return;
            int tempIndex = hoverRowIndex;
            hoverRowIndex = rowIndex;
            // The new row is refreshed first, then the old row, whose cells no longer match
            // hoverRowIndex and lose the highlight. For example, moving from row 3 to 5 refreshes
            // 5, then 3. On the first hover the old index is -1, and UpdateRow ignores it.
            UpdateRow(rowIndex);
            UpdateRow(tempIndex);
        }

        /// <summary>
        /// Unlike SetHoverRow, indices outside the grid are rejected here, and a cell counts as
        /// unchanged only when both its column and its row match.
        /// </summary>
        private void SetHoverCell(int columnIndex, int rowIndex)
        {
            if (columnIndex < 0 || columnIndex >= dataGridView.ColumnCount)
                return;
            if (rowIndex < 0 || rowIndex >= dataGridView.RowCount)
                return;
            if (columnIndex == hoverColumnIndex && rowIndex == hoverRowIndex)
                return;
            int tempHoverColumn = hoverColumnIndex;
            int tempIndex = hoverRowIndex;
            hoverColumnIndex = columnIndex;
            hoverRowIndex = rowIndex;
            UpdateCell(columnIndex, rowIndex);
            UpdateCell(tempHoverColumn, tempIndex);
        }

        private void ResetHoverRow()
        {
            if (hoverRowIndex < 0)
                return;
            // The row is refreshed before the index is cleared. Its repaint happens later and then
            // finds no hovered row, so the gold is removed.
            UpdateRow(hoverRowIndex);
            hoverRowIndex = -1;
        }

        private void UpdateRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridView.Rows.Count)
                return;
            DataGridViewRow dataGridRow = dataGridView.Rows[rowIndex];
            foreach (DataGridViewCell dataGridCell in dataGridRow.Cells)
            {
                // Each cell is refreshed so that CellPainting runs again against the current hover
                // index.
                dataGridView.UpdateCellValue(dataGridCell.ColumnIndex, dataGridCell.RowIndex);
            }
        }

        private void UpdateCell(int columnIndex, int rowIndex)
        {
            if (columnIndex < 0 || columnIndex >= dataGridView.ColumnCount)
                return;
            if (rowIndex < 0 || rowIndex >= dataGridView.RowCount)
                return;
            dataGridView.UpdateCellValue(columnIndex, rowIndex);
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.RowIndex >= 0 && eventArgs.ColumnIndex >= 0)
                {
                    // When DrawCellsWithNullValue is off, a cell with a null value in a row
                    // without a bound item is left to default painting and never highlighted.
                    if (!dataGridView.DrawCellsWithNullValue)
                        if (eventArgs.Value == null && dataGridView.Rows[eventArgs.RowIndex].Cells[eventArgs.ColumnIndex].OwningRow.DataBoundItem == null)
                            return;
                }
                if (dataGridView.SelectionMode == DataGridViewSelectionMode.CellSelect)
                {
                    if (eventArgs.RowIndex >= 0 && eventArgs.ColumnIndex >= 0 && eventArgs.RowIndex == hoverRowIndex && eventArgs.ColumnIndex == hoverColumnIndex)
                        DrawHoverEffect(eventArgs);
                }
                else
                {
                    if (eventArgs.RowIndex >= 0 && eventArgs.ColumnIndex >= 0 && eventArgs.RowIndex == hoverRowIndex)
                        DrawHoverEffect(eventArgs);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Content is painted over the gold fill. Setting Handled keeps the grid's default painting
        /// from drawing over the highlight.
        /// </summary>
        static void DrawHoverEffect(DataGridViewCellPaintingEventArgs eventArgs)
        {
            DrawHover(eventArgs.Graphics, eventArgs.CellBounds);
            eventArgs.PaintContent(eventArgs.ClipBounds);
            eventArgs.Handled = true;
        }

        private static void DrawHover(Graphics graphics, Rectangle cellBounds)
        {
            int x = cellBounds.Location.X;
            int y = cellBounds.Location.Y;
            int cellWidth = cellBounds.Width;
            int cellHeight = cellBounds.Height;
            Brush selectColorBrush = new SolidBrush(Color.Gold);
            graphics.FillRectangle(selectColorBrush, new Rectangle(x, y, cellWidth, cellHeight));
            selectColorBrush.Dispose();
        }

        private void OnHoverDataGridMouseMove(object sender, MouseEventArgs eventArgs)
        {
            try
            {
                CalculateDataGridRectangle(DataGridView);
                // The hover is reset when the pointer is right of or below the rows and columns,
                // or above the first row. For example, with a 23 px header and three 22 px rows,
                // the rectangle has Y 23 and height 89. Then Y=10 (header) or Y=90 both reset it.
                if (!(eventArgs.X <= dataGridRectangle.Width && eventArgs.Y <= dataGridRectangle.Height) || eventArgs.Y < dataGridRectangle.Y)
                    ResetHoverRow();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The extent adds up the displayed rectangles. Rows and columns scrolled out of view
        /// return empty rectangles and add nothing.
        /// </summary>
        private static void CalculateDataGridRectangle(DataGridView dataGridView)
        {
            int height = 0;
            int y = 0;
            int x = 0;
            int rows = dataGridView.Rows.Count;
            int columns = dataGridView.Columns.Count;
            if (dataGridView.ColumnHeadersVisible)
            {
                // The column header height is both the top of the data area and part of the total
                // height, so the height measures the bottom edge from the grid's top.
                y = dataGridView.ColumnHeadersHeight;
                height += dataGridView.ColumnHeadersHeight;
            }
            for (int rowInc = 0; rowInc < rows; rowInc++)
            {
                height += dataGridView.GetRowDisplayRectangle(rowInc, false).Height;
            }
            // The row header width and the displayed column widths together give the right edge,
            // measured from X 0.
            if (dataGridView.RowHeadersVisible)
                x += dataGridView.RowHeadersWidth;
            for (int colInc = 0; colInc < columns; colInc++)
            {
                x += dataGridView.GetColumnDisplayRectangle(colInc, false).Width;
            }
            dataGridRectangle = new Rectangle(0, y, x, height);
        }

        private void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
