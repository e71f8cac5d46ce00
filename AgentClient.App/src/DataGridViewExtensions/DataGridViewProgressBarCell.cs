using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls.ProgressBarEx;

namespace AgentClient.App.DataGridViewExtensions
{
    /// <summary>
    /// Draws its PercentBarValue as a progress bar, in the look its DataGridViewProgressBarColumn
    /// sets; any other value leaves the cell empty.
    /// </summary>
    internal class DataGridViewProgressBarCell : DataGridViewImageCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return null;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText, cellStyle,
                advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            var percentBarValue = value as PercentBarValue;
            if (percentBarValue != null && (paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                ExtendedControls.ProgressBarEx.ProgressBar.PaintProgressBar(graphics, cellBounds, percentBarValue.GetValue(), CreateSettings());
        }

        protected virtual ProgressbarExSettings CreateSettings()
        {
            var column = (DataGridViewProgressBarColumn)OwningColumn;
            return new ProgressbarExSettings
            {
                BackgroundColor = column.BackgroundColor,
                Border = column.BorderColor,
                BorderVisible = column.BorderVisible,
                PassiveForeColor = column.PassiveForeColor,
                ActiveForeColor = column.ActiveForeColor,
                FontProgressBar = column.FontProgressBar,
                FontHeightProgressBar = column.FontHeightProgressBar,
                MaxValue = column.MaxValue,
                ProgressImage = column.ProgressImage,
                TextBehindPercentNumber = column.TextBehindPercentNumber
            };
        }
    }
}
