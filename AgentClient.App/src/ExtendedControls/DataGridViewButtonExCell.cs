/*
 * Draws a DataGridView button cell through WinEightButtonRenderer and tracks hover and press per
 * row. Each paint reads the mouse position and button state, picks the normal, hover or pressed
 * look, and records the hovered row in the owning DataGridViewButtonExColumn's IndexMouseOver, so
 * the cell hovered before can be invalidated and redrawn plain. Caption, image, alignment and
 * scaling come from that column, and a bool in the cell style's Tag can disable the button.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ExtendedControls
{
    [SuppressMessage("ReSharper", "PossibleLossOfFraction")]
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    internal class DataGridViewButtonExCell : DataGridViewButtonCell
    {
        private bool enabled;
        /// <summary>
        /// Set on mouse down, cleared on mouse up and whenever a paint finds no mouse button held.
        /// </summary>
        private MouseStatus mouseStatus;
        private string text;
        private WinEightButtonRenderer.ButtonMouseStatus buttonStatus;
        private DataGridViewButtonExColumn parent;

        internal bool Enabled
        {
            get { return enabled; }
            private set { enabled = value; }
        }

        public DataGridViewButtonExCell()
        {
            enabled = true;
            mouseStatus = MouseStatus.Normal;
            text = "";
            buttonStatus = WinEightButtonRenderer.ButtonMouseStatus.Normal;
        }

        /// <summary>
        /// Only Enabled is copied; the other fields are recomputed on every paint.
        /// </summary>
        public override object Clone()
        {
            DataGridViewButtonExCell buttonCell = (DataGridViewButtonExCell)base.Clone();
            buttonCell.Enabled = Enabled;
            return buttonCell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Mouse position in grid client coordinates, hit-tested below against the cell's area
            // inside its borders.
            var mousePoint = DataGridView.PointToClient(Control.MousePosition);
            var paintBounds = cellBounds;
            var borderWidth = BorderWidths(advancedBorderStyle);
            paintBounds.X += borderWidth.X;
            paintBounds.Y += borderWidth.Y;
            paintBounds.Height -= borderWidth.Height;
            paintBounds.Width -= borderWidth.Width;
            // The cell needs a DataGridViewButtonExColumn as its owner; in any other column this
            // cast throws InvalidCastException.
            parent = (DataGridViewButtonExColumn)OwningColumn;
            // Clears the pressed state whenever no button is held at paint time, even if this cell
            // saw no OnMouseUp.
            if (Control.MouseButtons == MouseButtons.None) mouseStatus = MouseStatus.Normal;

            if (paintBounds.Contains(mousePoint) && mouseStatus == MouseStatus.Down)
            {
                buttonStatus = WinEightButtonRenderer.ButtonMouseStatus.MouseDown;
                if (parent.IndexMouseOver == rowIndex)
                    parent.IndexMouseOver = -1;
            }
            else if (paintBounds.Contains(mousePoint))
            {
                // Hover moves the tracked row to this one and invalidates the previously hovered
                // cell so it repaints normally; moving from row 2 to row 5 invalidates row 2's
                // cell and sets IndexMouseOver to 5.
                buttonStatus = WinEightButtonRenderer.ButtonMouseStatus.MouseOver;
                if (parent.IndexMouseOver != -1 && parent.IndexMouseOver != rowIndex)
                    DataGridView.InvalidateCell(parent.Index, parent.IndexMouseOver);
                parent.IndexMouseOver = rowIndex;
            }
            else
            {
                // Leaving the cell clears the tracked row only if this row held it.
                buttonStatus = WinEightButtonRenderer.ButtonMouseStatus.Normal;
                if (parent.IndexMouseOver == rowIndex)
                    parent.IndexMouseOver = -1;
            }
            // Reset every paint, so removing the bool Tag re-enables the button.
            enabled = true;
            if (cellStyle.Tag is bool) enabled = (bool)cellStyle.Tag;
            // The column's Text is the default caption; a non-empty formatted value replaces it.
            text = parent.Text;
            if (formattedValue is string formatted)
                if (formatted != string.Empty) text = formatted;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                var cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }
            // With no caption only the background is drawn, with no button and no border.
            if (string.IsNullOrEmpty(text)) return;
            WinEightButtonRenderer.PaintWinEightButton(new PaintButtonEventArgs(graphics, paintBounds, text, DataGridView.Font, DataGridView.ForeColor, parent.ButtonImage, parent.ContentAlignment, parent.ScaleImage, false, enabled), buttonStatus);
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border) PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs args)
        {
            mouseStatus = MouseStatus.Down;
            base.OnMouseDown(args);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs args)
        {
            mouseStatus = MouseStatus.Normal;
            base.OnMouseUp(args);
        }

        private enum MouseStatus
        {
            Normal,
            Down,
        }
    }
}
