/*
 * Paints the empty area of a DataGridViewEnh below the last row and to the right of the last
 * column, so that alternating row bands and cell border lines seem to carry on past the real data.
 * Assigning a grid subscribes the painter to the grid's BackgroundPainted, Scroll and Disposed
 * events. Each background paint builds brushes and pens from the grid's cell styles and computes
 * the pixel edges of the headers and of the last row and column. It then switches on
 * CellBorderStyle to one fill routine and one matching line routine, and afterwards paints the
 * header strips. Horizontal scrolling invalidates the whole grid so the extension is redrawn with
 * the columns. An optional successor decorator is kept bound to the same grid, and both setters
 * raise PropertyChanged.
 */
namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using CustomEventArgs;

    /// <summary>
    /// Implements IDataGridViewDecorator, so it can head a chain of decorators through
    /// SuccessorDecorator. It does nothing until a grid is assigned, either through the internal
    /// constructor or through the DataGridView property.
    /// </summary>
    internal class BackgroundRowPainter : Component, IDataGridViewDecorator, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by InvokePropertyChanged, with the name "DataGridView" or "SuccessorDecorator",
        /// after the matching setter has finished all of its work.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Null until a grid is assigned, and reset to null when that grid is disposed. The paint
        /// methods read it through the DataGridView property without a null check; they run only
        /// from handlers that RegisterEvents attaches to a non-null grid.
        /// </summary>
        private DataGridViewEnh dataGridView;
        /// <summary>
        /// The next decorator in the chain. The DataGridView setter moves it onto the same grid and
        /// clears it if it refers back to this painter.
        /// </summary>
        private IDataGridViewDecorator successorDecorator;

        /// <summary>
        /// Readonly and created once per painter. OnGridViewBackgroundPainted uses it to paint the
        /// header cell areas that lie outside the real cells.
        /// </summary>
        private readonly IHeaderCellRenderer headerBackgroundRenderer = new HeaderWinSevenCellRenderer();

        /// <summary>
        /// Holds no brush of its own: each row points it at brushColorOne or brushColorTwo,
        /// depending on whether the row index is even or odd.
        /// </summary>
        private static Brush rowBrush;
        /// <summary>
        /// The brush fields are static, so every instance shares them. DrawBackground creates them
        /// at the start of each paint and disposes them in its finally block.
        /// </summary>
        private static Brush brushColorOne;
        private static Brush brushColorTwo;

        /// <summary>
        /// penColorOne draws the grid lines and the dark half of the 3D styles. penColorTwo is
        /// white and draws the light half, so a raised or sunken edge becomes a dark and light
        /// pixel pair.
        /// </summary>
        private static Pen penColorOne;
        private static Pen penColorTwo;

        /// <summary>
        /// Leaves the grid unset; no events are hooked until DataGridView is assigned.
        /// </summary>
        public BackgroundRowPainter()
        {
        }

        /// <summary>
        /// Assigns through the property rather than the field, so the grid's events are hooked and
        /// any successor is bound.
        /// </summary>
        internal BackgroundRowPainter(DataGridViewEnh dataGridView)
        {
            this.DataGridView = dataGridView;
        }

        /// <summary>
        /// Setting the property rebinds the painter and its successor together; reading it is how
        /// the paint methods reach the grid.
        /// </summary>
        public DataGridViewEnh DataGridView
        {
            get
            {
                return dataGridView;
            }

            set
            {
                // Must run before the field changes, because DeregisterEvents unsubscribes from
                // the field. Assigning the same grid again therefore unsubscribes before
                // subscribing, and the handlers are never attached twice.
                this.DeregisterEvents(dataGridView);

                dataGridView = value;

                this.RegisterEvents(dataGridView);

                // A painter cannot be its own successor; without this the next step would assign
                // the grid back to this painter.
                if (successorDecorator == this)
                    successorDecorator = null;

                // The successor is reassigned only when it shows a different grid, so it always
                // follows this painter, including to null.
                if (successorDecorator != null
                    && successorDecorator.DataGridView != dataGridView)
                    successorDecorator.DataGridView = dataGridView;

                InvokePropertyChanged("DataGridView");
            }
        }

        /// <summary>
        /// Write-only. The old successor is detached by setting its grid to null, and the new one
        /// is bound to the current grid, which may itself be null.
        /// </summary>
        internal IDataGridViewDecorator SuccessorDecorator
        {
            set
            {
                if (successorDecorator != null)
                    successorDecorator.DataGridView = null;

                successorDecorator = value;

                if (successorDecorator != null)
                    successorDecorator.DataGridView = dataGridView;

                InvokePropertyChanged("SuccessorDecorator");
            }
        }

        /// <summary>
        /// Returns at once for a null grid. The only caller passes the field it has just assigned,
        /// so the handlers land on the current grid.
        /// </summary>
        private void RegisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;

            dataGridView.BackgroundPainted += OnGridViewBackgroundPainted;
            dataGridView.Scroll += OnDataGridViewScroll;
            dataGridView.Disposed += OnDataGridViewDisposed;
        }

        /// <summary>
        /// Called before the field is replaced, so the handlers come off the old grid. A null grid
        /// means nothing was hooked.
        /// </summary>
        private void DeregisterEvents(DataGridViewEnh gridView)
        {
            if (gridView == null)
                return;

            dataGridView.BackgroundPainted -= OnGridViewBackgroundPainted;
            dataGridView.Scroll -= OnDataGridViewScroll;
            dataGridView.Disposed -= OnDataGridViewDisposed;
        }

        /// <summary>
        /// Drops the disposed grid and its handlers. A later DataGridView assignment then finds a
        /// null field and skips deregistration.
        /// </summary>
        private void OnDataGridViewDisposed(object sender, EventArgs eventArgs)
        {
            this.DeregisterEvents(dataGridView);
            dataGridView = null;
        }

        // Code to handle the horizontal scrolling.
        private void OnDataGridViewScroll(object sender, ScrollEventArgs args)
        {
            // Only sideways scrolls repaint everything. The cells and column lines drawn below the
            // last row take their X from column display rectangles, and these move when the grid
            // scrolls horizontally.
            if (args.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                dataGridView.Invalidate();
        }

        // Code that does the row banding.
        private void OnGridViewBackgroundPainted(object sender, PaintBackgroundEventArgs eventArgs)
        {
            eventArgs.Handled = true;

            DrawBackground(eventArgs);

            // The header renderer paints the outer header cell areas. DrawColumnHeader and
            // DrawRowHeader paint the same areas using the grid's header cell style colours.
            if (headerBackgroundRenderer != null)
            {
                headerBackgroundRenderer.PaintOuterColumnHeaderCellBackgrounds(eventArgs, dataGridView);
                headerBackgroundRenderer.PaintOuterRowHeaderCellBackgrounds(eventArgs, dataGridView);
            }
            else
            {
                DrawColumnHeader(eventArgs);
                DrawRowHeader(eventArgs);

            }

        }

        /// <summary>
        /// The first band colour is RowsCellStyleBackColor, or DefaultCellStyle.BackColor when that
        /// is empty. If the alternating colour is empty, brushColorTwo is the same object as
        /// brushColorOne, and both bands look alike.
        /// </summary>
        private void DrawBackground(PaintBackgroundEventArgs eventArgs)
        {
            brushColorOne = dataGridView.RowsCellStyleBackColor == Color.Empty ? new SolidBrush(dataGridView.DefaultCellStyle.BackColor) : new SolidBrush(dataGridView.RowsCellStyleBackColor);
            brushColorTwo = dataGridView.AlternatingRowsDefaultCellStyle.BackColor == Color.Empty ? brushColorOne : new SolidBrush(dataGridView.AlternatingRowsDefaultCellStyle.BackColor);
            penColorTwo = new Pen(Color.White);
            AdaptPenColorOne();

            try
            {
                // GridBounds is turned into absolute right and bottom edges, despite the names:
                // bounds X=1, Y=1, Width=400, Height=300 give gridWidth=401 and gridHeight=301.
                int gridX = eventArgs.GridBounds.X;
                int gridY = eventArgs.GridBounds.Y;
                int gridWidth = eventArgs.GridBounds.Width + gridX;
                int gridHeight = eventArgs.GridBounds.Height + gridY;

                DrawLines(eventArgs.Graphics, gridWidth, gridHeight, gridX, gridY);
            }
            finally
            {
                penColorOne.Dispose();
                penColorTwo.Dispose();
                brushColorOne.Dispose();
                brushColorTwo.Dispose();
            }
        }

        /// <summary>
        /// The three single-line styles draw with the grid's own GridColor. Every other style,
        /// including None, Custom and the raised and sunken ones, uses ControlDark as the dark line
        /// colour.
        /// </summary>
        private void AdaptPenColorOne()
        {
            if (this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single
                    || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal
                    || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical)
                penColorOne = new Pen(this.DataGridView.GridColor);
            else
                penColorOne = new Pen(SystemColors.ControlDark);
        }

        /// <summary>
        /// Computes every edge once and passes the values to each routine. Within a case, cells are
        /// filled before lines are drawn. The fill insets leave exactly the pixels those lines use:
        /// one for single styles, and up to two for the 3D pairs.
        /// </summary>
        private void DrawLines(Graphics graphics, int gridWidth, int gridHeight, int gridX, int gridY)
        {
            int columnHeaderHeight = CalculateColumnHeaderHeight(gridY);
            int rowHeaderWidth = CalculateRowHeaderWidth(gridX);
            int[] tableEndPoints = CalculateRowEndPointYs(columnHeaderHeight, gridHeight);
            int lastVisibleRowEndPointY = tableEndPoints[0];
            int lastRowEndPointY = tableEndPoints[1];
            int lastColumnEndPointX = CalculateLastColumnEndPointX(rowHeaderWidth);

            this.DrawTableBorderLines(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY);

            // Custom matches no case, so it gets only the table border lines.
            switch (this.DataGridView.CellBorderStyle)
            {
                case DataGridViewCellBorderStyle.Single:
                    {
                        FillCellsBorderStyleSingle(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSingle(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.Raised:
                    {
                        FillCellsBorderStyleRaisedSunken(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleRaised(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.Sunken:
                    {
                        FillCellsBorderStyleRaisedSunken(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSunken(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.None:
                    {
                        FillCellsBorderStyleNone(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.SingleVertical:
                    {
                        FillCellsBorderSingleVertical(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSingleVertical(graphics, gridHeight, lastVisibleRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.RaisedVertical:
                    {
                        FillCellsBorderRaisedSunkenVertical(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleRaisedVertical(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.SunkenVertical:
                    {
                        FillCellsBorderRaisedSunkenVertical(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSunkenVertical(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.SingleHorizontal:
                    {
                        FillCellsBorderSingleHorizontal(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSingleHorizontal(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.RaisedHorizontal:
                    {
                        FillCellsBorderRaisedSunkenHorizontal(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleRaisedHorizontal(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
                case DataGridViewCellBorderStyle.SunkenHorizontal:
                    {
                        FillCellsBorderRaisedSunkenHorizontal(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        this.DrawCellBorderStyleSunkenHorizontal(graphics, gridWidth, gridHeight, columnHeaderHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the absolute Y of the header's bottom edge, not a height: gridY=1 with 23-pixel
        /// headers gives 24. With headers hidden under a single or single-horizontal style, it adds
        /// one pixel for the top border line that DrawTableBorderLines draws one pixel higher.
        /// </summary>
        private int CalculateColumnHeaderHeight(int gridY)
        {
            int columnHeaderHeight = gridY;
            if (this.DataGridView.ColumnHeadersVisible)
                columnHeaderHeight += this.DataGridView.ColumnHeadersHeight;
            else
            {
                if (this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single
                    || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal)
                    columnHeaderHeight++;
            }

            return columnHeaderHeight;
        }

        /// <summary>
        /// Returns the absolute X of the row header's right edge, or gridX itself when row headers
        /// are hidden.
        /// </summary>
        private int CalculateRowHeaderWidth(int gridX)
        {
            int rowHeaderWidth = gridX;
            if (this.DataGridView.RowHeadersVisible)
                rowHeaderWidth += this.DataGridView.RowHeadersWidth;

            return rowHeaderWidth;
        }

        /// <summary>
        /// Returns [last visible row bottom, last row end]. If the rows end above the grid's bottom
        /// edge, the visible bottom is one pixel above the row end: header bottom 24 and three
        /// 22-pixel rows give 90 and 89. Callers treat a row end at or past gridHeight as "no empty
        /// area below the rows".
        /// </summary>
        private int[] CalculateRowEndPointYs(int columnHeaderHeight, int gridHeight)
        {
            int lastVisibleRowEndPoint;
            int lastRowEndPoint = CalculateLastRowEndPointY(columnHeaderHeight);
            if (lastRowEndPoint < gridHeight)
                lastVisibleRowEndPoint = lastRowEndPoint - 1;
            else
                lastVisibleRowEndPoint = CalculateLastVisibleRowEndPointY(columnHeaderHeight);

            int[] lastRowEndPoints = { lastVisibleRowEndPoint, lastRowEndPoint };
            return lastRowEndPoints;
        }

        /// <summary>
        /// Sums the display heights of all rows starting from the header's bottom edge. Rows not on
        /// screen have an empty display rectangle and add nothing. With no rows, it returns one
        /// pixel above the header's bottom edge.
        /// </summary>
        private int CalculateLastRowEndPointY(int columnHeaderHeight)
        {
            int rowEndPoint = columnHeaderHeight;

            int rowCount = this.DataGridView.RowCount;
            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    rowEndPoint += this.DataGridView.GetRowDisplayRectangle(i, false).Height;
                }
            }
            else rowEndPoint--;

            return rowEndPoint;
        }

        /// <summary>
        /// Takes the row at index displayedRowCount - 1; Y + Height - 1 is the last pixel inside it
        /// (Y=200 and Height=22 give 221). DisplayedRowCount(true) counts partly shown rows. With
        /// none displayed, it returns one pixel above the header.
        /// </summary>
        private int CalculateLastVisibleRowEndPointY(int columnHeaderHeight)
        {
            int lastVisibleRowEndPoint = columnHeaderHeight;
            int displayedRowCount = this.DataGridView.DisplayedRowCount(true);
            if (displayedRowCount > 0)
                lastVisibleRowEndPoint = this.DataGridView.GetRowDisplayRectangle(displayedRowCount - 1, false).Y + this.DataGridView.GetRowDisplayRectangle(displayedRowCount - 1, false).Height - 1;
            else lastVisibleRowEndPoint--;

            return lastVisibleRowEndPoint;
        }

        /// <summary>
        /// Adds the displayed width of every column to the row header edge; with no columns it
        /// returns that edge unchanged. The extra pixel, added when row headers are hidden under a
        /// single or single-vertical style, matches the left border line that DrawTableBorderLines
        /// draws at that edge.
        /// </summary>
        private int CalculateLastColumnEndPointX(int rowHeaderWidth)
        {
            int columnEndPointX = rowHeaderWidth;
            if (this.DataGridView.ColumnCount <= 0)
                return columnEndPointX;

            for (int i = 0; i < this.DataGridView.ColumnCount; i++)
            {
                columnEndPointX += this.DataGridView.GetColumnDisplayRectangle(i, false).Width;
            }

            if (!this.DataGridView.RowHeadersVisible
                && (this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single
                || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical))
                columnEndPointX++;

            return columnEndPointX;
        }

        /// <summary>
        /// Single style: the strips right of the last column start on the line pixel but are one
        /// pixel narrower and shorter. The fill below the rows starts one pixel down, so the
        /// separating horizontal line stays visible.
        /// </summary>
        private void FillCellsBorderStyleSingle(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 0, 0, 1, 1);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 0, 1, 1, 1);
        }

        /// <summary>
        /// Raised and sunken styles: a one-pixel inset on the left and top and a two-pixel
        /// reduction leave room for both lines of each 3D pair.
        /// </summary>
        private void FillCellsBorderStyleRaisedSunken(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 1, 1, 2, 2);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 1, 2, 2, 2);
        }

        /// <summary>
        /// No lines are drawn, so there are no insets, apart from starting the fill below the rows
        /// one pixel under the last visible row's bottom pixel.
        /// </summary>
        private void FillCellsBorderStyleNone(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 0, 0, 0, 0);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 0, 1, 0, 0);
        }

        /// <summary>
        /// Only vertical lines are drawn, so the right strips need no inset. Below the rows, each
        /// cell gives up one pixel of width for its column line.
        /// </summary>
        private void FillCellsBorderSingleVertical(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 0, 0, 0, 0);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 0, 1, 1, 0);
        }

        /// <summary>
        /// Vertical 3D pairs need room only horizontally, so the insets touch X and width but not
        /// height.
        /// </summary>
        private void FillCellsBorderRaisedSunkenVertical(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 1, 0, 2, 0);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 1, 1, 2, 0);
        }

        /// <summary>
        /// Only horizontal lines are drawn, so one pixel of height is given up per row, and the
        /// fill below starts one pixel down.
        /// </summary>
        private void FillCellsBorderSingleHorizontal(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 0, 0, 0, 1);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 0, 1, 0, 1);
        }

        /// <summary>
        /// Horizontal 3D pairs need room only vertically: a top inset and a two-pixel height
        /// reduction.
        /// </summary>
        private void FillCellsBorderRaisedSunkenHorizontal(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            FillRightRowCells(graphics, gridWidth, lastColumnEndPointX, 0, 1, 0, 2);
            FillDownRowCells(graphics, gridWidth, gridHeight, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY, 0, 2, 0, 2);
        }

        /// <summary>
        /// Fills the strip right of the last column for each displayed row, banded by the row's
        /// absolute index: rows 4 and 5 get brushColorOne and brushColorTwo. Nothing is drawn when
        /// there are no rows or when the columns already reach the right edge.
        /// </summary>
        private void FillRightRowCells(Graphics graphics, int gridWidth, int lastColumnEndPointX, int borderSizeStartX, int borderSizeStartY, int borderSizeEndX, int borderSizeEndY)
        {
            if (this.DataGridView.RowCount <= 0
                || !(lastColumnEndPointX < gridWidth))
                return;

            int displayedRowCount = this.DataGridView.DisplayedRowCount(true);
            int firstDisplayedRowIndex = this.DataGridView.FirstDisplayedScrollingRowIndex;

            for (int i = firstDisplayedRowIndex; i < displayedRowCount + firstDisplayedRowIndex; i++)
            {
                rowBrush = i % 2 == 0 ? brushColorOne : brushColorTwo;

                int rowBeginCoord = this.DataGridView.GetRowDisplayRectangle(i, false).Y;
                int rowHeight = this.DataGridView.GetRowDisplayRectangle(i, false).Height;

                Rectangle rowBounds = new Rectangle(lastColumnEndPointX + borderSizeStartX, rowBeginCoord + borderSizeStartY,
                    gridWidth - borderSizeEndX, rowHeight - borderSizeEndY);

                graphics.FillRectangle(rowBrush, rowBounds);
            }
        }

        /// <summary>
        /// Paints imaginary rows of RowTemplate.Height below the last row until a row would start
        /// past gridHeight. The banding continues from RowCount: with three rows, the first
        /// imaginary row has index 3 and gets brushColorTwo. From Y 89 with a height of 22 and a
        /// bottom edge of 301, it paints ten rows, starting at 89 through 287.
        /// </summary>
        private void FillDownRowCells(Graphics graphics, int gridWidth, int gridHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY, int borderSizeStartX, int borderSizeStartY, int borderSizeEndX, int borderSizeEndY)
        {
            if (lastRowEndPointY >= gridHeight)
                return;

            int columnCount = this.DataGridView.ColumnCount;
            int rowNumber = this.DataGridView.RowCount;
            int rowBeginCoord = lastVisibleRowEndPointY;
            int rowHeight = this.DataGridView.RowTemplate.Height;

            while (rowBeginCoord <= gridHeight)
            {
                rowBrush = rowNumber % 2 == 0 ? brushColorOne : brushColorTwo;

                // Each imaginary row is filled per column, so it lines up with the real columns
                // and their display positions. Afterwards, the strip right of the last column is
                // filled as well.
                for (int i = 0; i < columnCount; i++)
                {
                    int columnBeginCoord = this.DataGridView.GetColumnDisplayRectangle(i, false).X;
                    int columnWidth = this.DataGridView.GetColumnDisplayRectangle(i, false).Width;

                    Rectangle columnBounds = new Rectangle(columnBeginCoord + borderSizeStartX, rowBeginCoord + borderSizeStartY,
                        columnWidth - borderSizeEndX, rowHeight - borderSizeEndY);

                    graphics.FillRectangle(rowBrush, columnBounds);
                }

                Rectangle rowBounds = new Rectangle(lastColumnEndPointX + borderSizeStartX, rowBeginCoord + borderSizeStartY,
                        gridWidth - borderSizeEndX, rowHeight - borderSizeEndY);

                graphics.FillRectangle(rowBrush, rowBounds);
                rowBeginCoord += rowHeight;
                rowNumber++;
            }
        }

        /// <summary>
        /// Single style: column lines down from the last row, a horizontal line on the last pixel
        /// of each real row to the right of the columns, then lines for the imaginary rows.
        /// </summary>
        private void DrawCellBorderStyleSingle(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawColumLines(graphics, penColorOne, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 0);
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
        }

        /// <summary>
        /// Raised style: the outer edges are drawn white. Each inner boundary gets the dark pen
        /// first and then the white pen one pixel further along, which forms the dark and light
        /// pair.
        /// </summary>
        private void DrawCellBorderStyleRaised(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstRowLine(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX);
            DrawFirstColumnLine(graphics, penColorTwo, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY);
            DrawLastRowLine(graphics, penColorTwo, gridHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
            DrawLastColumnLine(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, lastVisibleRowEndPointY);
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawRightRowLines(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, 0);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
            DrawDownRowLines(graphics, penColorTwo, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 1);
            DrawColumLines(graphics, penColorOne, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 0);
            DrawColumLines(graphics, penColorTwo, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 1);
        }

        /// <summary>
        /// Uses the same geometry as the raised style with the two pens swapped, so each pair is
        /// light-then-dark and the cells look pressed in.
        /// </summary>
        private void DrawCellBorderStyleSunken(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstRowLine(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX);
            DrawFirstColumnLine(graphics, penColorOne, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY);
            DrawLastRowLine(graphics, penColorOne, gridHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
            DrawLastColumnLine(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, lastVisibleRowEndPointY);
            DrawColumLines(graphics, penColorTwo, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 0);
            DrawColumLines(graphics, penColorOne, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 1);
            DrawRightRowLines(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, 0);
            DrawDownRowLines(graphics, penColorTwo, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 1);
        }

        /// <summary>
        /// DrawLines passes the last visible row's bottom pixel here. It serves both as the start
        /// of the lines and as the value DrawColumLines compares with gridHeight.
        /// </summary>
        private void DrawCellBorderStyleSingleVertical(Graphics graphics, int gridHeight, int lastRowEndPointY)
        {
            DrawColumLines(graphics, penColorOne, gridHeight, lastRowEndPointY, lastRowEndPointY, 0);
        }

        /// <summary>
        /// Vertical variant of the raised style: only the first and last column edges and the
        /// column line pairs are drawn.
        /// </summary>
        private void DrawCellBorderStyleRaisedVertical(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstColumnLine(graphics, penColorTwo, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY);
            DrawLastColumnLine(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, lastVisibleRowEndPointY);
            DrawColumLines(graphics, penColorOne, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 0);
            DrawColumLines(graphics, penColorTwo, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 1);
        }

        /// <summary>
        /// Vertical variant of the sunken style, with the pens swapped compared with the raised
        /// vertical style.
        /// </summary>
        private void DrawCellBorderStyleSunkenVertical(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstColumnLine(graphics, penColorOne, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY);
            DrawLastColumnLine(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, lastVisibleRowEndPointY);
            DrawColumLines(graphics, penColorTwo, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 0);
            DrawColumLines(graphics, penColorOne, gridHeight, lastVisibleRowEndPointY, lastRowEndPointY, 1);
        }

        /// <summary>
        /// Only horizontal lines are drawn: on the real rows to the right of the columns, and
        /// across the imaginary rows below.
        /// </summary>
        private void DrawCellBorderStyleSingleHorizontal(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
        }

        /// <summary>
        /// Horizontal variant of the raised style: the top and bottom edges in white, then the
        /// dark-then-white row line pairs.
        /// </summary>
        private void DrawCellBorderStyleRaisedHorizontal(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstRowLine(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX);
            DrawLastRowLine(graphics, penColorTwo, gridHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawRightRowLines(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, 0);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
            DrawDownRowLines(graphics, penColorTwo, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 1);
        }

        /// <summary>
        /// Horizontal variant of the sunken style, with the pens swapped so each row pair is
        /// white-then-dark.
        /// </summary>
        private void DrawCellBorderStyleSunkenHorizontal(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            DrawFirstRowLine(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX);
            DrawLastRowLine(graphics, penColorOne, gridHeight, rowHeaderWidth, lastColumnEndPointX, lastVisibleRowEndPointY, lastRowEndPointY);
            DrawRightRowLines(graphics, penColorTwo, gridWidth, columnHeaderHeight, lastColumnEndPointX, -1);
            DrawRightRowLines(graphics, penColorOne, gridWidth, columnHeaderHeight, lastColumnEndPointX, 0);
            DrawDownRowLines(graphics, penColorTwo, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 0);
            DrawDownRowLines(graphics, penColorOne, gridWidth, gridHeight, rowHeaderWidth, lastVisibleRowEndPointY, lastColumnEndPointX, lastRowEndPointY, 1);
        }

        /// <summary>
        /// With column headers hidden under a single or single-horizontal style, it removes the
        /// pixel added by CalculateColumnHeaderHeight and draws the top edge there: gridY=1 gives
        /// 2, and the line is drawn at y=1. With row headers hidden, it draws the left edge down
        /// from the last row. The parameter named lastRowEndPointY receives the last visible row's
        /// bottom pixel.
        /// </summary>
        private void DrawTableBorderLines(Graphics graphics, int gridWidth, int gridHeight, int columnHeaderHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastRowEndPointY)
        {
            if (!this.DataGridView.ColumnHeadersVisible)
            {
                if (this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single
                    || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal)
                {
                    if (columnHeaderHeight > 0)
                        columnHeaderHeight--;
                    graphics.DrawLine(penColorOne, lastColumnEndPointX, columnHeaderHeight, gridWidth, columnHeaderHeight);
                }
            }

            if (this.DataGridView.RowHeadersVisible)
                return;

            if (this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single
                || this.DataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical)
                graphics.DrawLine(penColorOne, rowHeaderWidth, lastRowEndPointY, rowHeaderWidth, gridHeight);
        }

        /// <summary>
        /// Horizontal line along the header's bottom edge, right of the last column; it is the
        /// outer top edge in the 3D styles.
        /// </summary>
        private static void DrawFirstRowLine(Graphics graphics, Pen penColor, int gridWidth, int columnHeaderHeight, int lastColumnEndPointX)
        {
            graphics.DrawLine(penColor, lastColumnEndPointX, columnHeaderHeight, gridWidth, columnHeaderHeight);
        }

        /// <summary>
        /// Vertical line on the row header's right edge, from the last visible row down to the
        /// bottom.
        /// </summary>
        private static void DrawFirstColumnLine(Graphics graphics, Pen penColor, int gridHeight, int rowHeaderWidth, int lastVisibleRowEndPointY)
        {
            graphics.DrawLine(penColor, rowHeaderWidth, lastVisibleRowEndPointY, rowHeaderWidth, gridHeight);
        }

        /// <summary>
        /// Drawn one pixel below the last visible row, across the real columns. It is skipped when
        /// there are no rows or when the rows fill the grid.
        /// </summary>
        private void DrawLastRowLine(Graphics graphics, Pen penColor, int gridHeight, int rowHeaderWidth, int lastColumnEndPointX, int lastVisibleRowEndPointY, int lastRowEndPointY)
        {
            if (this.DataGridView.RowCount == 0 || lastRowEndPointY >= gridHeight)
                return;

            graphics.DrawLine(penColor, rowHeaderWidth, lastVisibleRowEndPointY + 1, lastColumnEndPointX, lastVisibleRowEndPointY + 1);
        }

        /// <summary>
        /// Vertical line at the right edge of the last column, from the header down to the last
        /// visible row. It is skipped when there are no columns or when they reach the right edge.
        /// </summary>
        private void DrawLastColumnLine(Graphics graphics, Pen penColor, int gridWidth, int columnHeaderHeight, int lastColumnEndPointX, int lastVisibleRowEndPointY)
        {
            if (this.DataGridView.ColumnCount == 0 || lastColumnEndPointX >= gridWidth)
                return;

            graphics.DrawLine(penColor, lastColumnEndPointX, columnHeaderHeight, lastColumnEndPointX, lastVisibleRowEndPointY);
        }

        /// <summary>
        /// Each line sits at X + borderSize + Width - 1: X=41 and Width=100 give 140 with
        /// borderSize 0, and 141 with borderSize 1. The two passes of a 3D pair therefore land on
        /// neighbouring pixels. It draws nothing when the rows reach the bottom.
        /// </summary>
        private void DrawColumLines(Graphics graphics, Pen penColor, int gridHeight, int lastVisibleRowEndPointY, int lastRowEndPointY, int borderSize)
        {
            if (lastRowEndPointY >= gridHeight)
                return;

            for (int i = 0; i < this.DataGridView.ColumnCount; i++)
            {
                int columnBeginCoord = this.DataGridView.GetColumnDisplayRectangle(i, false).X + borderSize;
                int columnWidth = this.DataGridView.GetColumnDisplayRectangle(i, false).Width - 1;

                graphics.DrawLine(penColor, columnBeginCoord + columnWidth, lastVisibleRowEndPointY, columnBeginCoord + columnWidth, gridHeight);
            }
        }

        /// <summary>
        /// Accumulates row heights from the header's bottom edge, like CalculateLastRowEndPointY. A
        /// borderSize of -1 puts the line on a row's last pixel: header bottom 24 and a 22-pixel
        /// row give 45. A borderSize of 0 puts it on the next row's first pixel.
        /// </summary>
        private void DrawRightRowLines(Graphics graphics, Pen penColor, int gridWidth, int columnHeaderHeight, int lastColumnEndPointX, int borderSize)
        {
            if (!(lastColumnEndPointX < gridWidth))
                return;

            int rowEndPointY = columnHeaderHeight;
            for (int i = 0; i < this.DataGridView.RowCount; i++)
            {
                rowEndPointY += this.DataGridView.GetRowDisplayRectangle(i, false).Height;
                graphics.DrawLine(penColor, lastColumnEndPointX, rowEndPointY + borderSize, gridWidth, rowEndPointY + borderSize);
            }
        }

        /// <summary>
        /// Steps through the imaginary rows in RowTemplate.Height increments from the last visible
        /// row, so the lines match FillDownRowCells. Each boundary is drawn as two segments: across
        /// the columns, and across the strip to the right. The last line can fall past the bottom
        /// edge.
        /// </summary>
        private void DrawDownRowLines(Graphics graphics, Pen penColor, int gridWidth, int gridHeight, int rowHeaderWidth, int lastVisibleRowEndPointY, int lastColumnEndPointX, int lastRowEndPointY, int borderSize)
        {
            if (lastRowEndPointY >= gridHeight)
                return;

            int rowHeight = this.DataGridView.RowTemplate.Height;

            int rowEndPointY = lastVisibleRowEndPointY;

            while (rowEndPointY <= gridHeight)
            {
                rowEndPointY += rowHeight;
                graphics.DrawLine(penColor, rowHeaderWidth, rowEndPointY + borderSize, lastColumnEndPointX, rowEndPointY + borderSize);
                graphics.DrawLine(penColor, lastColumnEndPointX, rowEndPointY + borderSize, gridWidth, rowEndPointY + borderSize);
            }
        }

        /// <summary>
        /// Fills the column header strip right of the last column with the header back colour. With
        /// gridY=1 and 23-pixel headers, the edge 24 becomes 22 on a bordered grid (23 with no
        /// border). The fill then starts at y=2, below the top line drawn at gridY.
        /// </summary>
        private void DrawColumnHeader(PaintBackgroundEventArgs eventArgs)
        {
            if (!DataGridView.ColumnHeadersVisible)
                return;

            SolidBrush backgroundColumnHeader = new SolidBrush(DataGridView.ColumnHeadersDefaultCellStyle.BackColor);
            // Assigns new pens to the shared static fields, outside the creation and disposal
            // cycle of DrawBackground.
            penColorTwo = new Pen(Color.White);
            AdaptPenColorOne();

            int gridX = eventArgs.GridBounds.X;
            int gridY = eventArgs.GridBounds.Y;
            int gridWidth = eventArgs.GridBounds.Width + gridX;

            int columnHeaderHeight = CalculateColumnHeaderHeight(gridY);
            int rowHeaderWidth = CalculateRowHeaderWidth(gridX);

            int lastColumnEndPointX = CalculateLastColumnEndPointX(rowHeaderWidth);

            if (!(lastColumnEndPointX < gridWidth))
                return;

            if (columnHeaderHeight > 1)
            {
                if (BorderStyle.None != DataGridView.BorderStyle)
                    columnHeaderHeight--;

                columnHeaderHeight--;
            }

            DrawHeaderBackground(eventArgs.Graphics, backgroundColumnHeader, lastColumnEndPointX, gridY + 1,
                   gridWidth, columnHeaderHeight);

            DrawColumnHeaderBorderLines(eventArgs.Graphics, gridWidth, gridY, columnHeaderHeight, lastColumnEndPointX);

            backgroundColumnHeader.Dispose();
        }

        /// <summary>
        /// Fills the row header column below the last row, one imaginary row at a time, and draws
        /// its edges and row lines. It returns when there are no row headers or when the rows
        /// already reach the bottom.
        /// </summary>
        private void DrawRowHeader(PaintBackgroundEventArgs eventArgs)
        {
            if (!DataGridView.RowHeadersVisible)
                return;

            SolidBrush backgroundRowHeader = new SolidBrush(DataGridView.RowHeadersDefaultCellStyle.BackColor);
            AdaptPenColorOne();
            int gridX = eventArgs.GridBounds.X;
            int gridY = eventArgs.GridBounds.Y;
            int gridHeight = eventArgs.GridBounds.Height + gridY;

            int columnHeaderHeight = CalculateColumnHeaderHeight(gridY);
            int rowHeaderWidth = CalculateRowHeaderWidth(gridX);

            int[] tableEndPoints = CalculateRowEndPointYs(columnHeaderHeight, gridHeight);
            int lastVisibleRowEndPointY = tableEndPoints[0];
            int lastRowEndPointY = tableEndPoints[1];

            if (!(lastRowEndPointY < gridHeight))
                return;
            // Pulls the right edge back one pixel, or two pixels on a bordered grid;
            // DrawRowHeaderBorderLines adds one back for its line.
            if (rowHeaderWidth > 1)
            {
                if (BorderStyle.None != DataGridView.BorderStyle)
                    rowHeaderWidth--;

                rowHeaderWidth--;
            }

            DrawRowHeaderBackground(eventArgs.Graphics, backgroundRowHeader, gridX, lastVisibleRowEndPointY, rowHeaderWidth, gridHeight);

            DrawRowHeaderBorderLines(eventArgs.Graphics, lastVisibleRowEndPointY, gridX, gridHeight, rowHeaderWidth);

            DrawRowHeaderRowLines(eventArgs.Graphics, lastVisibleRowEndPointY, gridX, gridHeight, rowHeaderWidth);

            backgroundRowHeader.Dispose();
        }

        /// <summary>
        /// The width and height arguments go straight to FillRectangle as a size.
        /// </summary>
        private static void DrawHeaderBackground(Graphics graphics, Brush brush, int pointX, int pointY, int width, int height)
        {
            graphics.FillRectangle(brush, pointX, pointY, width, height);
        }

        /// <summary>
        /// Draws the top line at gridY and the bottom line at the header edge. On a bordered grid,
        /// the bottom line moves one pixel down again, reversing part of the reduction made in
        /// DrawColumnHeader.
        /// </summary>
        private void DrawColumnHeaderBorderLines(Graphics graphics, int gridWidth, int gridY, int columnHeaderHeight, int lastColumnEndPointX)
        {
            graphics.DrawLine(penColorOne, lastColumnEndPointX, gridY, gridWidth, gridY);

            if (BorderStyle.None != DataGridView.BorderStyle)
                columnHeaderHeight++;

            graphics.DrawLine(penColorOne, lastColumnEndPointX, columnHeaderHeight, gridWidth, columnHeaderHeight);
        }

        /// <summary>
        /// The parameter named lastRowEndPointY receives the last visible row's bottom pixel. Each
        /// cell is inset by one pixel on the left and top and shrunk by one, leaving the edge and
        /// row line pixels uncovered.
        /// </summary>
        private void DrawRowHeaderBackground(Graphics graphics, Brush brushRowHeader, int gridX, int lastRowEndPointY, int rowHeaderWidth, int gridHeight)
        {
            int rowEndPointY = lastRowEndPointY;
            int rowHeight = DataGridView.RowTemplate.Height;
            while (rowEndPointY <= gridHeight)
            {
                DrawHeaderBackground(graphics, brushRowHeader, gridX + 1, rowEndPointY + 1, rowHeaderWidth - 1, rowHeight - 1);
                rowEndPointY += rowHeight;
            }
        }

        /// <summary>
        /// Left line at gridX and right line at the header edge. On a bordered grid, the right line
        /// moves one pixel out, matching the extra pixel removed in DrawRowHeader.
        /// </summary>
        private void DrawRowHeaderBorderLines(Graphics graphics, int lastVisibleRowEndPointY, int gridX, int gridHeight, int rowHeaderWidth)
        {
            graphics.DrawLine(penColorOne, gridX, lastVisibleRowEndPointY, gridX, gridHeight);

            if (BorderStyle.None != DataGridView.BorderStyle)
                rowHeaderWidth++;

            graphics.DrawLine(penColorOne, rowHeaderWidth, lastVisibleRowEndPointY, rowHeaderWidth, gridHeight);
        }

        /// <summary>
        /// Uses the same step and starting point as DrawDownRowLines with borderSize 0, so each
        /// header line continues a row line in the cells.
        /// </summary>
        private void DrawRowHeaderRowLines(Graphics graphics, int lastVisibleRowEndPointY, int gridX, int gridHeight, int rowHeaderWidth)
        {
            int rowEndPointY = lastVisibleRowEndPointY;
            int rowHeight = DataGridView.RowTemplate.Height;
            while (rowEndPointY <= gridHeight)
            {
                rowEndPointY += rowHeight;
                graphics.DrawLine(penColorOne, gridX, rowEndPointY, rowHeaderWidth, rowEndPointY);
            }
        }

        /// <summary>
        /// With no subscribers, the delegate is null, and the check skips raising the event.
        /// </summary>
        private void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
