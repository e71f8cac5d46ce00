/*
 * Paints the row header cells of a DataGridViewEnh with HeaderWinSevenCellRenderer, showing a
 * normal, mouse-over or pressed look. Mouse enter, leave, down and up events on the header column
 * (column index -1) update the tracked row and state, then invalidate the cell. CellPainting draws
 * each header with the tracked state if it is the tracked row and Normal otherwise, then paints
 * its content. Attaching a grid moves the event subscriptions across and passes the grid to any
 * successor decorator. Disposal of the grid drops it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{

    internal class RowHeaderPainter : Component, IDataGridViewDecorator, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private DataGridViewEnh dataGridView;
        private IDataGridViewDecorator successorDecorator;
        private readonly IHeaderCellRenderer headerCellRenderer = new HeaderWinSevenCellRenderer();
        /// <summary>
        /// -2 means no row, because -1 is the column header row index in cell events.
        /// </summary>
        private int mouseRowIndex = -2;
        private CellMouseStates cellMouseState;
        /// <summary>
        /// Row where the button went down. It stays set while the pointer moves over other header
        /// cells, so that row keeps its pressed look.
        /// </summary>
        private int mouseDownRowIndex = -2;

        public RowHeaderPainter()
        {
        }

        internal RowHeaderPainter(DataGridViewEnh dataGridView)
        {
            DataGridView = dataGridView;
        }

        #region IDataGridViewDecorator Members

        public DataGridViewEnh DataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                // The helpers subscribe through the field, so it must hold the old grid for the
                // first call and the new grid for the second.
                DeregisterEvents(dataGridView);
                this.dataGridView = value;
                RegisterEvents(dataGridView);

                if (successorDecorator == this)
                    successorDecorator = null;

                if (successorDecorator != null
                    && successorDecorator.DataGridView != this.dataGridView)
                    successorDecorator.DataGridView = this.dataGridView;

                InvokePropertyChanged("DataGridView");
            }
        }

        /// <summary>
        /// The old successor is detached by giving it a null grid. The new one is attached to this
        /// painter's grid.
        /// </summary>
        internal IDataGridViewDecorator SuccessorDecorator
        {
            set
            {
                if (successorDecorator != null)
                    successorDecorator.DataGridView = null;
                this.successorDecorator = value;
                if (successorDecorator != null)
                    successorDecorator.DataGridView = this.dataGridView;
                InvokePropertyChanged("SuccessorDecorator");
            }
        }

        private void RegisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;
            dataGridView.CellMouseEnter += OnMouseEnter;
            dataGridView.CellMouseLeave += OnMouseLeave;
            dataGridView.CellMouseDown += OnMouseDown;
            dataGridView.CellMouseUp += OnMouseUp;
            dataGridView.CellPainting += OnCellPaint;
            dataGridView.Disposed += OnDataGridViewDisposed;
        }

        private void DeregisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;
            dataGridView.CellMouseEnter -= OnMouseEnter;
            dataGridView.CellMouseLeave -= OnMouseLeave;
            dataGridView.CellMouseDown -= OnMouseDown;
            dataGridView.CellMouseUp -= OnMouseUp;
            dataGridView.CellPainting -= OnCellPaint;
            dataGridView.Disposed -= OnDataGridViewDisposed;
        }


        private void OnDataGridViewDisposed(object sender, EventArgs eventArgs)
        {
            DeregisterEvents(dataGridView);
            dataGridView = null;
        }


        #endregion IDataGridViewDecorator Members

        private void OnMouseEnter(object sender, DataGridViewCellEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.ColumnIndex != -1)
                    return;
                // During a press, entering any row header puts the tracked row back to the pressed
                // row instead of the row just entered.
                if (mouseDownRowIndex != -2)
                    SetRowDown(eventArgs.ColumnIndex, mouseDownRowIndex);
                else
                    SetRowPaint(eventArgs.ColumnIndex, eventArgs.RowIndex);
                dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void OnMouseLeave(object sender, DataGridViewCellEventArgs eventArgs)
        {
            try
            {
                // The pressed header is invalidated on every cell leave, so it repaints with
                // whatever state results.
                CheckMouseDown();
                // Processing continues only when leaving the row header column or the last column.
                // With 5 columns, leaving column 4 resets, while leaving column 2 returns here.
                if (eventArgs.ColumnIndex != -1 && eventArgs.ColumnIndex + 1 < dataGridView.ColumnCount)
                    return;
                ResetRowPaint(eventArgs.ColumnIndex);
                dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void OnMouseDown(object sender, DataGridViewCellMouseEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.ColumnIndex != -1)
                    return;
                SetRowDown(eventArgs.ColumnIndex, eventArgs.RowIndex);
                dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Runs for any column. SetRowPaint changes state only for the header column, but the press
        /// is cleared in every case.
        /// </summary>
        private void OnMouseUp(object sender, DataGridViewCellMouseEventArgs eventArgs)
        {
            try
            {
                SetRowPaint(eventArgs.ColumnIndex, eventArgs.RowIndex);
                dataGridView.InvalidateCell(eventArgs.ColumnIndex, eventArgs.RowIndex);
                CheckMouseDown();
                // The pressed header was already invalidated, and it paints later after this
                // reset, so it no longer looks pressed.
                mouseDownRowIndex = -2;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void SetRowPaint(int columnIndex, int rowIndex)
        {
            if (columnIndex != -1)
                return;
            mouseRowIndex = rowIndex;
            cellMouseState = CellMouseStates.MouseOver;
        }

        private void ResetRowPaint(int columnIndex)
        {
            // A press is dropped only when leaving the last column. For the header column, -1 + 1
            // is 0, which reaches ColumnCount only when there are no columns.
            if (columnIndex + 1 >= dataGridView.ColumnCount)
                mouseDownRowIndex = -2;
            mouseRowIndex = -2;
            cellMouseState = CellMouseStates.Normal;
        }

        private void SetRowDown(int columnIndex, int rowIndex)
        {
            if (columnIndex != -1)
                return;
            mouseRowIndex = rowIndex;
            mouseDownRowIndex = rowIndex;
            cellMouseState = CellMouseStates.MouseDown;
        }

        private void CheckMouseDown()
        {
            if (mouseDownRowIndex != -2)
                dataGridView.InvalidateCell(-1, mouseDownRowIndex);
        }

        private void OnCellPaint(object sender, DataGridViewCellPaintingEventArgs eventArgs)
        {
            try
            {
                // Skips data columns, hidden row headers and the top-left corner cell (row -1).
                // These keep default painting.
                if (eventArgs.ColumnIndex != -1 || !dataGridView.RowHeadersVisible ||  eventArgs.RowIndex == -1)
                    return;
                // Handled is set before drawing, so the grid's own header painting is suppressed
                // even if the renderer throws.
                eventArgs.Handled = true;
                // Only the tracked row gets cellMouseState. Every other header is drawn Normal.
                headerCellRenderer.PaintRowHeaderCellBackground(eventArgs, (eventArgs.RowIndex != mouseRowIndex ? CellMouseStates.Normal : cellMouseState));
                eventArgs.PaintContent(eventArgs.ClipBounds);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
