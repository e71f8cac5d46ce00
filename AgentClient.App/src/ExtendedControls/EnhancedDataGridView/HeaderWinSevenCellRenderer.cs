/*
 * Paints column and row header backgrounds in three looks chosen by CellMouseStates. Normal builds
 * a white face with a gray one-pixel right edge and bottom line from a fixed palette; MouseOver
 * fills the cell flat gray; MouseDown fills it light sky blue. The public dispatch methods pass
 * the painting event args to static helpers that read the cell bounds, and the row-header variants
 * draw one pixel higher. Two further methods paint the empty header strip right of the last column
 * and the row-header column below the last row, in the Normal look, from PaintBackgroundEventArgs.
 * The palette brushes are static and shared by all instances; per-call brushes are disposed after
 * use.
 */
namespace AgentClient.App.ExtendedControls.EnhancedDataGridView
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using AgentClient.App.CustomEventArgs;

    /// <summary>
    /// </summary>
    internal class HeaderWinSevenCellRenderer : IHeaderCellRenderer
    {
        /// <summary>
        /// </summary>
        #pragma warning disable CA1805 // Explicitly initialized to default value
        private static readonly Color[] normalCellColors =
            {
                Color.FromArgb(241, 241, 241),
                Color.FromArgb(242, 242, 242),
                Color.FromArgb(239, 239, 239),
                Color.FromArgb(231, 232, 234),
                Color.FromArgb(229, 230, 231),
                Color.FromArgb(222, 223, 225),
                Color.FromArgb(231, 231, 231),
                Color.White
            };

        #pragma warning restore CA1805 // Explicitly initialized to default value

        /// <summary>
        /// </summary>
        private static readonly Brush brushNormalCellColors0 = new SolidBrush(normalCellColors[0]);

        /// <summary>
        /// </summary>
        private static readonly Brush brushNormalCellColors1 = new SolidBrush(normalCellColors[1]);

        /// <summary>
        /// </summary>
        private static readonly Brush brushNormalCellColors3 = new SolidBrush(normalCellColors[3]);

        /// <summary>
        /// </summary>
        private static readonly Brush brushNormalCellColors6 = new SolidBrush(normalCellColors[6]);

        /// <summary>
        /// </summary>
        private static readonly Brush brushNormalCellColors7 = new SolidBrush(normalCellColors[7]);

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="mouseStatus"></param>
        public void PaintColumnHeaderCellBackground(
            DataGridViewCellPaintingEventArgs eventArgs,
            CellMouseStates mouseStatus)
        {
            // Each state maps to one painter. An undefined value throws
            // ArgumentOutOfRangeException, which ColumnHeaderPainter's paint handler logs.
            switch (mouseStatus)
            {
                case CellMouseStates.Normal:
                    PaintNormalColumnHeaderCell(eventArgs);
                    break;

                case CellMouseStates.MouseOver:
                    PaintMouseOverColumnHeaderCell(eventArgs);
                    break;

                case CellMouseStates.MouseDown:
                    PaintMouseDownColumnHeaderCell(eventArgs);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(mouseStatus));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintNormalColumnHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            var cellWidth = eventArgs.CellBounds.Width;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X;
            var pointY = eventArgs.CellBounds.Y;

            // The Normal column header uses the cell bounds unchanged.
            PaintStandartCell(eventArgs.Graphics, pointX, pointY, cellWidth, cellHeight);
        }

        /// <summary>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        /// <param name="cellWidth"></param>
        /// <param name="cellHeight"></param>
        private static void PaintStandartCell(
            Graphics graphics,
            int pointX,
            int pointY,
            int cellWidth,
            int cellHeight)
        {
            // top White
            PaintCell(graphics, brushNormalCellColors0, pointX, pointY, cellWidth, 1);

            // retChtsAuss
            PaintCell(graphics, brushNormalCellColors1, pointX + cellWidth - 1, pointY + 1, 1, 2);

            // The right edge column (x + w - 1) is built top to bottom: 2 px of palette color 1,
            // this 7 px gradient from color 1 to 2, h - 21 px of color 3, then a 10 px gradient
            // from 4 to 5. For a 100 x 30 cell at (0,0) these cover y 1-2, 3-9, 10-18 and 19-28.
            PaintGradientCell(
                graphics,
                normalCellColors[1],
                normalCellColors[2],
                pointX + cellWidth - 1,
                pointY + 3,
                1,
                7);

            // RetChtsInMitte
            PaintCell(graphics, brushNormalCellColors3, pointX + cellWidth - 1, pointY + 10, 1, cellHeight - 21);

            // This gradient ends at y + h - 2, directly above the full-width bottom line at y + h
            // - 1.
            PaintGradientCell(
                graphics,
                normalCellColors[4],
                normalCellColors[5],
                pointX + cellWidth - 1,
                pointY + cellHeight - 11,
                1,
                10);

            // Bottom
            PaintCell(graphics, brushNormalCellColors6, pointX, pointY + cellHeight - 1, cellWidth, 1);

            // Rechteck Grau Oben
            PaintCell(graphics, brushNormalCellColors7, pointX, pointY + 1, cellWidth - 1, 9);

            // Rechteck Grau rechtsMitte
            PaintCell(graphics, brushNormalCellColors7, pointX, pointY + 10, 1, cellHeight - 21);

            // Rechteck GrauLinksMitte
            PaintCell(
                graphics,
                brushNormalCellColors7,
                pointX + cellWidth - 2,
                pointY + 10,
                1,
                cellHeight - 21);

            // The white face uses the same bands as the edge: 9 rows from y + 1, h - 21 rows from
            // y + 10 and 10 rows from y + h - 11, so 1 + 9 + (h - 21) + 10 + 1 = h. White at both
            // ends makes this gradient a solid fill.
            PaintGradientCell(
                graphics,
                normalCellColors[7],
                normalCellColors[7],
                pointX,
                pointY + cellHeight - 11,
                1,
                10);

            // Column x + w - 2 sits just left of the gray edge. Together with column x and the
            // middle fill from x + 1 of width w - 3, the face spans x to x + w - 2.
            PaintGradientCell(
                graphics,
                normalCellColors[7],
                normalCellColors[7],
                pointX + cellWidth - 2,
                pointY + cellHeight - 11,
                1,
                10);

            // Rechteck Grau Mitte
            PaintCell(graphics, brushNormalCellColors7, pointX + 1, pointY + 10, cellWidth - 3, cellHeight - 21);

            // Rechteck Grau Unten
            PaintGradientCell(
                graphics,
                normalCellColors[7],
                normalCellColors[7],
                pointX + 1,
                pointY + cellHeight - 11,
                cellWidth - 3,
                10);
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintMouseOverColumnHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            var cellWidth = eventArgs.CellBounds.Width;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X;
            var pointY = eventArgs.CellBounds.Y;

            using (Brush brush = new SolidBrush(Color.FromArgb(210, 210, 210)))
            {
                // Hover draws one flat gray fill over the whole bounds and none of the Normal
                // bands.
                PaintCell(eventArgs.Graphics, brush, pointX, pointY, cellWidth, cellHeight);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintMouseDownColumnHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            // The pressed column header is widened one pixel to the left. Bounds at X 50 with
            // width 100 fill x 49 to 149, covering the left neighbour's gray edge column as well.
            var cellWidth = eventArgs.CellBounds.Width + 1;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X - 1;
            var pointY = eventArgs.CellBounds.Y;

            using (Brush brush = new SolidBrush(Color.LightSkyBlue))
            {
                PaintCell(eventArgs.Graphics, brush, pointX, pointY, cellWidth, cellHeight);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintMouseDownRowHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            var cellWidth = eventArgs.CellBounds.Width;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X;
            var pointY = eventArgs.CellBounds.Y - 1; // needed because layout rectangle differ

            using (Brush brush = new SolidBrush(Color.LightSkyBlue))
            {
                // The fill keeps the cell's width and height, so the one-pixel upward shift also
                // leaves the bottom pixel row of the bounds unfilled.
                PaintCell(eventArgs.Graphics, brush, pointX, pointY, cellWidth, cellHeight);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="brush"></param>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void PaintCell(Graphics graphics, Brush brush, int pointX, int pointY, int width, int height)
        {
            graphics.FillRectangle(brush, pointX, pointY, width, height);
        }

        /// <summary>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="colorOne"></param>
        /// <param name="colorTwo"></param>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private static void PaintGradientCell(
            Graphics graphics,
            Color colorOne,
            Color colorTwo,
            int pointX,
            int pointY,
            int width,
            int height)
        {
            var backColor = new Rectangle(pointX, pointY, width, height);
            // The gradient runs vertically from y 0 to y height of the drawing surface, not from
            // pointY, and only the vertical offset within that span sets the colour at the top of
            // the band.
            var upper = new Point(0, 0);
            var lower = new Point(0, height);

            var pen = new LinearGradientBrush(upper, lower, colorOne, colorTwo);
            graphics.FillRectangle(pen, backColor);
            // Each gradient brush is created for one fill and disposed right after it.
            pen.Dispose();
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="mouseStatus"></param>
        public void PaintRowHeaderCellBackground(
            DataGridViewCellPaintingEventArgs eventArgs,
            CellMouseStates mouseStatus)
        {
            // Same dispatch as for column headers, with undefined states rejected the same way.
            switch (mouseStatus)
            {
                case CellMouseStates.Normal:
                    PaintNormalRowHeaderCell(eventArgs);
                    break;

                case CellMouseStates.MouseOver:
                    PaintMouseEnterRowHeaderCell(eventArgs);
                    break;

                case CellMouseStates.MouseDown:
                    PaintMouseDownRowHeaderCell(eventArgs);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(mouseStatus));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintNormalRowHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            var cellWidth = eventArgs.CellBounds.Width;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X;
            var pointY = eventArgs.CellBounds.Y;

            // needed because layout rectangle differ
            PaintStandartRowHeaderCell(eventArgs.Graphics, pointX, pointY - 1, cellWidth, cellHeight);
        }

        /// <summary>
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        /// <param name="cellWidth"></param>
        /// <param name="cellHeight"></param>
        private static void PaintStandartRowHeaderCell(
            Graphics graphics,
            int pointX,
            int pointY,
            int cellWidth,
            int cellHeight)
        {
            // The Normal row header reuses the column header's Normal look, with only the caller's
            // one-pixel upward shift.
            PaintStandartCell(graphics, pointX, pointY, cellWidth, cellHeight);
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        private static void PaintMouseEnterRowHeaderCell(DataGridViewCellPaintingEventArgs eventArgs)
        {
            var cellWidth = eventArgs.CellBounds.Width;
            var cellHeight = eventArgs.CellBounds.Height;
            var pointX = eventArgs.CellBounds.X;
            var pointY = eventArgs.CellBounds.Y - 1; // needed because layout rectangle differ

            using (Brush brush = new SolidBrush(Color.FromArgb(210, 210, 210)))
            {
                // Like the column hover, but drawn from one pixel higher.
                eventArgs.Graphics.FillRectangle(brush, new Rectangle(pointX, pointY, cellWidth, cellHeight));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="dataGridView"></param>
        public void PaintOuterColumnHeaderCellBackgrounds(PaintBackgroundEventArgs eventArgs, DataGridView dataGridView)
        {
            // With column headers hidden, there is no header strip to extend.
            if (!dataGridView.ColumnHeadersVisible)
                return;

            var columnCount = dataGridView.ColumnCount;
            var columnHeaderHeight = dataGridView.ColumnHeadersHeight;
            var columnHeaderWidth = 0;
            var y = eventArgs.GridBounds.Y;

            if (dataGridView.RowHeadersVisible)
                columnHeaderWidth = dataGridView.RowHeadersWidth;

            // Summing displayed widths, which are 0 for columns not on screen, gives the x where
            // the last visible column ends. Row headers of 40 px and columns of 100 and 150 px
            // give 290.
            for (var i = 0; i < columnCount; i++)
                columnHeaderWidth += dataGridView.GetColumnDisplayRectangle(i, false).Width;

            // The strip takes the rest of GridBounds plus 3 pixels: with a GridBounds width of 500
            // that is 500 - 290 + 3 = 213.
            var cellWidth = eventArgs.GridBounds.Width - columnHeaderWidth + 3;

            // With a border the strip starts one pixel further right, at 291 in the example. x
            // counts from 0, not from GridBounds.X, while y uses GridBounds.Y.
            if (dataGridView.BorderStyle != BorderStyle.None)
                columnHeaderWidth++;

            PaintStandartCell(eventArgs.Graphics, columnHeaderWidth, y, cellWidth, columnHeaderHeight);
        }

        /// <summary>
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="dataGridView"></param>
        public void PaintOuterRowHeaderCellBackgrounds(PaintBackgroundEventArgs eventArgs, DataGridView dataGridView)
        {
            // With row headers hidden, there is no row-header column to extend.
            if (!dataGridView.RowHeadersVisible)
                return;

            var rowCount = dataGridView.RowCount;
            // Filler cells use the row template's height, not the heights of existing rows.
            var rowHeaderHeight = dataGridView.RowTemplate.Height;
            var y = 0;
            var x = eventArgs.GridBounds.X;
            var rowHeaderWidth = dataGridView.RowHeadersWidth;

            if (dataGridView.ColumnHeadersVisible)
            {
                if (dataGridView.BorderStyle == BorderStyle.None)
                    y -= 1;

                // With column headers visible, y starts below the header row, plus half of
                // GridBounds.Y by integer division, and a borderless grid starts one pixel higher.
                // With GridBounds.Y 1, 23 px headers and a border: 0 + 23 + 0 = 23.
                y += dataGridView.ColumnHeadersHeight + (eventArgs.GridBounds.Y / 2);
            }
            else if ((dataGridView.CellBorderStyle == DataGridViewCellBorderStyle.Single) ||
                     (dataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal))
            {
                // Without column headers, y starts at GridBounds.Y under single or
                // single-horizontal cell borders, and one pixel higher under any other cell border
                // style.
                y += eventArgs.GridBounds.Y;
            }
            else
            {
                y += eventArgs.GridBounds.Y - 1;
            }

            for (var i = 0; i < rowCount; i++)
            {
                // Adding each row's displayed height, which is 0 for rows not on screen, moves y
                // past the visible rows: three rows of 22 px take it from 23 to 89.
                y += dataGridView.GetRowDisplayRectangle(i, false).Height;
            }

            var cellHeigth = eventArgs.GridBounds.Height;

            // With column headers visible but no columns, the top-left area is painted as one
            // Normal cell of header height at GridBounds.Y.
            if (dataGridView.ColumnHeadersVisible && dataGridView.Columns.Count == 0)
                PaintStandartRowHeaderCell(eventArgs.Graphics, x, eventArgs.GridBounds.Y, rowHeaderWidth,
                    dataGridView.ColumnHeadersHeight);

            // Template-height cells are stacked while y is below GridBounds.Height. With y at 89,
            // 22 px cells and a height of 200, cells start at 89, 111, 133, 155, 177 and 199, so
            // the last one extends past 200.
            while (y < cellHeigth)
            {
                // dirtyhack like Googletalk vertical barShadowNormal gradient 
                PaintStandartRowHeaderCell(eventArgs.Graphics, x, y, rowHeaderWidth, rowHeaderHeight);
                y += rowHeaderHeight;
            }
        }
    }
}
