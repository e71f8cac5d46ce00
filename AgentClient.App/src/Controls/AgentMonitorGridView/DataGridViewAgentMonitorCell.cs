using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd.AgentMonitor;

namespace AgentClient.App.Controls.AgentMonitorGridView
{
    /// <summary>
    /// Draws the MonitorItem it holds as its DataGridViewAgentMonitorColumn asks.
    /// </summary>
    internal class DataGridViewAgentMonitorCell : DataGridViewCell
    {
        private const int SymbolMargin = 2;

        public override Type ValueType => typeof(MonitorItem);

        public override Type FormattedValueType => typeof(MonitorItem);

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return value;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            using (var background = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                graphics.FillRectangle(background, cellBounds);
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            var item = value as MonitorItem;
            var column = OwningColumn as DataGridViewAgentMonitorColumn;
            if (item == null || column == null) return;

            int left = cellBounds.Left + SymbolMargin;
            if (column.StateSymbolVisible)
            {
                Image symbol = SimplifiedAgentStateViewHelper.GetStateImage(item.SimplifiedState, column.StateSymbolSize);
                if (symbol != null)
                {
                    graphics.DrawImage(symbol, left, cellBounds.Top + (Math.Min(cellBounds.Height, 23) - symbol.Height) / 2);
                    left += symbol.Width + SymbolMargin;
                }
            }

            var textBounds = new Rectangle(left, cellBounds.Top, cellBounds.Right - left, cellBounds.Height);
            const TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            int lineHeight = column.AgentNameFont.Height;
            int top = textBounds.Top + Math.Max(0, (Math.Min(cellBounds.Height, 23) - lineHeight) / 2);
            TextRenderer.DrawText(graphics, item.Name, column.AgentNameFont,
                new Rectangle(textBounds.Left, top, textBounds.Width, lineHeight), selected ? cellStyle.SelectionForeColor : column.AgentNameColor, flags);
            top += lineHeight;

            foreach (string line in column.GetDescriptionLines(item))
            {
                if (top >= cellBounds.Bottom) break;
                TextRenderer.DrawText(graphics, line, column.DescriptionFont,
                    new Rectangle(textBounds.Left, top, textBounds.Width, column.DescriptionFont.Height), column.DescriptionColor, flags);
                top += column.DescriptionFont.Height;
            }
        }
    }
}
