/*
 * Draws the column header row of a DataGridViewEnh itself and tracks which header the pointer is
 * over or has pressed. Assigning the grid unhooks the mouse and painting handlers from the
 * previous grid, hooks them on the new one and passes the grid on to a chained successor
 * decorator. The mouse handlers update three shared fields (hovered column, pressed column, state)
 * and invalidate header cells. The CellPainting handler reads those fields to pick the Normal,
 * MouseOver or MouseDown background from HeaderWinSevenCellRenderer, then draws the standard
 * header content on top. The value -2 marks "no column", because -1 is already the column index of
 * the row-header column.
 */
namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using AgentClient.CrossCutting.Logger;

    /// <summary>
    /// </summary>
    internal class ColumnHeaderPainter : Component, IDataGridViewDecorator, INotifyPropertyChanged
    {
        /// <summary>
        /// </summary>
        private readonly IHeaderCellRenderer headerCellRenderer = new HeaderWinSevenCellRenderer();

        /// <summary>
        /// </summary>
        private DataGridViewEnh dataGridView;

        /// <summary>
        /// </summary>
        private int mouseColumnIndex = -2;

        /// <summary>
        /// </summary>
        private int mouseDownColumnIndex = -2;

        /// <summary>
        /// </summary>
        private IDataGridViewDecorator successorDecorator;

        /// <summary>
        /// </summary>
        private CellMouseStates cellMouseState;

        /// <summary>
        /// </summary>
        public ColumnHeaderPainter()
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="dataGridView"></param>
        internal ColumnHeaderPainter(DataGridViewEnh dataGridView)
        {
            // Assigning through the property rather than the field hooks the grid's events at
            // construction.
            DataGridView = dataGridView;
        }

        /// <summary>
        /// </summary>
        public DataGridViewEnh DataGridView
        {
            get
            {
                return dataGridView;
            }

            set
            {
                // The old grid is unhooked while the field still refers to it; the field is
                // assigned before registration, so the handlers land on the new grid. Assigning
                // null leaves the painter attached to nothing.
                DeregisterEvents(dataGridView);
                dataGridView = value;
                RegisterEvents(dataGridView);

                // A decorator named as its own successor is unlinked, so the forwarding below only
                // reaches other decorators.
                if (successorDecorator == this)
                    successorDecorator = null;

                // Forwarding only when the successor holds a different grid ends mutual chains.
                // With A and B as each other's successors, setting A forwards to B; B then finds A
                // already holding the grid, because the field was assigned above, and stops.
                if (successorDecorator != null && successorDecorator.DataGridView != dataGridView)
                    successorDecorator.DataGridView = dataGridView;

                InvokePropertyChanged(nameof(DataGridView));
            }
        }

        /// <summary>
        /// </summary>
        internal IDataGridViewDecorator SuccessorDecorator
        {
            set
            {
                // The old successor is detached by giving it a null grid before it is replaced.
                // The new successor, if any, then receives this painter's current grid, which may
                // itself be null.
                if (successorDecorator != null)
                    // Release own successor, because of ownership
                    successorDecorator.DataGridView = null;

                successorDecorator = value;

                if (successorDecorator != null)
                    // Own, because decorator
                    successorDecorator.DataGridView = dataGridView;

                InvokePropertyChanged(nameof(SuccessorDecorator));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="gridView"></param>
        private void RegisterEvents(DataGridViewEnh gridView)
        {
            // A null grid has nothing to hook. The handlers are attached through the field, which
            // equals the parameter at every call here.
            if (gridView == null)
                return;

            dataGridView.MouseUp += OnMouseUp;
            dataGridView.CellMouseEnter += OnCellMouseEnter;
            dataGridView.CellMouseLeave += OnCellMouseLeave;
            dataGridView.CellMouseDown += OnCellMouseDown;
            dataGridView.CellMouseUp += OnCellMouseUp;
            dataGridView.CellPainting += OnCellPainting;
            dataGridView.Disposed += OnDataGridViewDisposed;
        }

        /// <summary>
        /// </summary>
        /// <param name="gridView"></param>
        private void DeregisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;

            dataGridView.MouseUp -= OnMouseUp;
            dataGridView.CellMouseEnter -= OnCellMouseEnter;
            dataGridView.CellMouseLeave -= OnCellMouseLeave;
            dataGridView.CellMouseDown -= OnCellMouseDown;
            dataGridView.CellMouseUp -= OnCellMouseUp;
            dataGridView.CellPainting -= OnCellPainting;
            dataGridView.Disposed -= OnDataGridViewDisposed;
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnDataGridViewDisposed(object sender, EventArgs eventArgs)
        {
            // Once the grid is disposed, the handlers are removed and the reference is dropped, so
            // the painter no longer refers to the disposed control.
            DeregisterEvents(dataGridView);
            dataGridView = null;
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // A release anywhere on the grid while a header press is pending clears the hover
            // state through ResetColumnPaint(1). With argument 1 the pressed column is cleared
            // only when RowCount is 2 or less (1 + 1 >= RowCount). With 5 rows it stays set until
            // a cell mouse-up resets it.
            if (mouseDownColumnIndex != -2)
            {
                ResetColumnPaint(1);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="eventArgs">
        /// </param>
        private void OnCellMouseEnter(object sender, DataGridViewCellEventArgs eventArgs)
        {
            // Only the header row (RowIndex -1) is tracked; entering body cells changes nothing.
            if (eventArgs.RowIndex != -1)
                return;

            // While a press is pending, entering any header shows the pressed column, not the
            // entered one, in MouseDown state, and that pressed header is repainted. Otherwise the
            // entered column becomes the hovered one.
            if (mouseDownColumnIndex != -2)
            {
                SetColumnDown(eventArgs.RowIndex, mouseDownColumnIndex);
                CheckMouseDown(eventArgs.RowIndex);
            }
            else
            {
                SetColumnPaint(eventArgs.RowIndex, eventArgs.ColumnIndex);
            }

            // Repaints the entered header so it picks up its new background.
            dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnCellMouseLeave(object sender, DataGridViewCellEventArgs eventArgs)
        {
            // Repaints the pressed header when a header cell is left, before the hover state is
            // cleared below.
            CheckMouseDown(eventArgs.RowIndex);

            // Hover clears when the pointer leaves a header cell or the last body row. Inside
            // ResetColumnPaint, the pressed column is cleared only when rowIndex + 1 >= RowCount:
            // leaving row 2 of 3 clears it, while leaving the header (-1) clears it only on a grid
            // with no rows.
            if (eventArgs.RowIndex == -1 || eventArgs.RowIndex + 1 >= dataGridView.RowCount)
            {
                ResetColumnPaint(eventArgs.RowIndex);
                dataGridView.InvalidateCell(eventArgs.ColumnIndex, -1);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs eventArgs)
        {
            // Presses are recorded only on the header row; the column becomes both hovered and
            // pressed.
            if (eventArgs.RowIndex != -1)
                return;

            SetColumnDown(eventArgs.RowIndex, eventArgs.ColumnIndex);
            dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnCellMouseUp(object sender, DataGridViewCellMouseEventArgs eventArgs)
        {
            // SetColumnPaint ignores body rows, so a release over a body cell only repaints that
            // cell and ends the press.
            SetColumnPaint(eventArgs.RowIndex, eventArgs.ColumnIndex);
            dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);

            // The pressed header must be invalidated before the index is reset to -2, since
            // CheckMouseDown needs the index to know which header to repaint.
            CheckMouseDown(eventArgs.RowIndex);
            mouseDownColumnIndex = -2;
        }

        /// <summary>
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        private void SetColumnPaint(int rowIndex, int columnIndex)
        {
            if (rowIndex != -1)
                return;

            // Entering the top-left header cell stores -1 here; OnCellPainting still draws that
            // cell Normal.
            mouseColumnIndex = columnIndex;
            cellMouseState = CellMouseStates.MouseOver;
        }

        /// <summary>
        /// </summary>
        /// <param name="rowIndex"></param>
        private void ResetColumnPaint(int rowIndex)
        {
            if (rowIndex + 1 >= dataGridView.RowCount)
                mouseDownColumnIndex = -2;

            // Hover always clears, whatever row is passed.
            mouseColumnIndex = -2;
            cellMouseState = CellMouseStates.Normal;
        }

        /// <summary>
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        private void SetColumnDown(int rowIndex, int columnIndex)
        {
            if (rowIndex != -1)
                return;

            // Hover moves onto the pressed column too, because OnCellPainting styles only
            // mouseColumnIndex.
            mouseColumnIndex = columnIndex;
            mouseDownColumnIndex = columnIndex;
            cellMouseState = CellMouseStates.MouseDown;
        }

        /// <summary>
        /// </summary>
        /// <param name="rowIndex"></param>
        private void CheckMouseDown(int rowIndex)
        {
            // Repaints the pressed header only when a press is pending and the event came from the
            // header row.
            if (mouseDownColumnIndex != -2 && rowIndex == -1)
                dataGridView.InvalidateCell(mouseDownColumnIndex, -1);
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs eventArgs)
        {
            try
            {
                // Body cells, and headers while they are hidden, keep the grid's default painting.
                if (eventArgs.RowIndex != -1 || !dataGridView.ColumnHeadersVisible)
                    return;

                // Setting Handled stops the grid from painting its own header over the custom
                // background.
                eventArgs.Handled = true;

                // Only the tracked column gets the current state. The second test keeps the
                // top-left header cell (ColumnIndex -1) Normal even after hovering it has set
                // mouseColumnIndex to -1.
                if (eventArgs.ColumnIndex != mouseColumnIndex || eventArgs.ColumnIndex == -1)
                    headerCellRenderer.PaintColumnHeaderCellBackground(eventArgs, CellMouseStates.Normal);
                else
                    headerCellRenderer.PaintColumnHeaderCellBackground(eventArgs, cellMouseState);

                // Draws the cell's standard content over the custom background, so the header text
                // still appears.
                eventArgs.PaintContent(eventArgs.ClipBounds);
            }

            #pragma warning disable CC0004 // Empty Catch Block
            catch (Exception e)
            {
                // Painting errors, including an undefined state rejected by the renderer, are
                // logged and swallowed so they do not leave the paint event.
                Logger.ErrorException(e);
            }

            #pragma warning restore CC0004 // Empty Catch Block
        }

        #region Databinding support

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// </summary>
        /// <param name="propertyName">
        /// </param>
        private void InvokePropertyChanged(string propertyName)
        {
            // Note that we want ReSharper warnings disabled here,
            // since this mirrors a .NET 4.5+ language feature.

            // ReSharper disable once UseNullPropagation
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
