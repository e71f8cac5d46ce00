/*
 * Text box cell that draws an image beside its text when its formatted value is an ImageTextValue.
 * Paint runs in two passes. The first base pass draws everything except the content foreground.
 * The image is then drawn, and a second base pass draws only the text inside the rectangle that
 * the image leaves free. Any exception during painting is logged and swallowed, so a bad value
 * never breaks the grid's repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewImageTextCell : DataGridViewTextBoxCell
    {
        [AgentClient.Core.Annotations.UsedImplicitly]
        public DataGridViewImageTextCell()
        {

        }
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
        /// <summary>
        /// The grid expects formatted values of this type, so the binding or formatting must supply
        /// an ImageTextValue.
        /// </summary>
        public override Type FormattedValueType => typeof(ImageTextValue);

        protected override void Paint(
            Graphics graphics, 
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex, 
            DataGridViewElementStates cellState, 
            object value, 
            object formattedValue, 
            string errorText, 
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {
            try
            {
                // Masking out ContentForeground stops the base from drawing the raw value as text
                // over the area where the image goes.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

                ImageTextValue imageTextValue = formattedValue as ImageTextValue;
                // Without an ImageTextValue only background and borders are drawn, and the cell
                // shows no text.
                if (imageTextValue == null)
                    return;


                // Text-before-image case: the image is right-aligned with a 2 px margin and
                // centred vertically. For a cell 100 wide and a 16 px image, imageX is 82, and the
                // text keeps 79 px. If the image is at least width minus 2, it is skipped but the
                // text still shrinks.
                if (imageTextValue.TextImageRelation == TextImageRelation.TextBeforeImage)
                {
                    int imageX = cellBounds.Width - imageTextValue.Image.Width - 2;

                    if(imageX > 0)
                        graphics.DrawImage(imageTextValue.Image, new Rectangle(new Point(cellBounds.X + imageX, cellBounds.Y + (cellBounds.Height - imageTextValue.Image.Height) / 2), imageTextValue.Image.Size));
                    cellBounds.Width -= imageTextValue.Image.Width + 5;
                }
                else
                {
                    // Image-first case: the image sits at the left edge. With a 16 px image, the
                    // text rectangle starts 19 px further right and is 20 px narrower.
                    graphics.DrawImage(imageTextValue.Image, new Rectangle(new Point(cellBounds.X, cellBounds.Y + (cellBounds.Height - imageTextValue.Image.Height) / 2), imageTextValue.Image.Size));
                    cellBounds.Width -= imageTextValue.Image.Width + 4;
                    cellBounds.X += imageTextValue.Image.Width + 3; 
                }

                // The second pass draws only the foreground and passes the text as both the value
                // and the formatted value.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, imageTextValue.Text, imageTextValue.Text, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
    }
}
