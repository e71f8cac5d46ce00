/*
 * Draws a WinForms progress bar entirely by user painting, using the appearance values held in a
 * per-instance settings object that the constructor fills. A background pass draws an optional
 * border and a fill. The bar pass insets the area and repeats that background. It then fills the
 * bar with a texture made from a one-pixel-wide image and centres a percent label over it. The
 * static painters take a Graphics and a rectangle, so any caller can reuse them. Paint errors are
 * logged and swallowed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.ExtendedControls.ProgressBarEx
{
    using Resources = AgentClient.App.Properties.Resources;

    [ToolboxBitmap(typeof (System.Windows.Forms.ProgressBar))]
    internal class ProgressBar : System.Windows.Forms.ProgressBar
    {
        private readonly ProgressbarExSettings settings;
        private readonly int percentValue;

        public ProgressBar()
        {
            settings = new ProgressbarExSettings();

            // UserPaint routes drawing to OnPaint instead of the native control; double buffering
            // with all painting in WM_PAINT avoids flicker from the separate background and bar
            // passes.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer,
                     true);


            Width = 200;
            Height = 30;

            // Readonly and set only here; OnPaint draws the inherited Value instead.
            percentValue = 0;

            settings.FontProgressBar = new Font("Arial", 8);
            // Cached so the painters can skip the label when the drawing area is shorter than the
            // font.
            settings.FontHeightProgressBar = settings.FontProgressBar.Height;
            settings.MaxValue = 100;
            settings.Border = Color.Black;
            settings.BorderVisible = true;
            settings.PassiveForeColor = Color.Black;
            settings.ActiveForeColor = Color.White;
            settings.BackgroundColor = Color.Gray;
            settings.TextBehindPercentNumber = "%";
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            PaintBackground(e.Graphics, ClientRectangle, settings);
            base.OnPaintBackground(e);
        }

        private static void PaintBackground(Graphics graphics, Rectangle rectangle,
            ProgressbarExSettings progressBarSettings)
        {
            if (progressBarSettings.BorderVisible)
            {
                // Both branches shrink by 2 because DrawRectangle covers Width+1 pixels; for
                // 200x30 the border spans 0..198 by 0..28, and the fill below becomes 1,1,197,27,
                // inside it.
                rectangle.Width -= 2;
                rectangle.Height -= 2;
                graphics.DrawRectangle(new Pen(progressBarSettings.Border), rectangle);
            }
            else
            {
                rectangle.Width -= 2;
                rectangle.Height -= 2;
            }

            rectangle.X++;
            rectangle.Y++;
            rectangle.Width--;
            rectangle.Height--;
            graphics.FillRectangle(new SolidBrush(progressBarSettings.BackgroundColor), rectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintProgressBar(e.Graphics, ClientRectangle, Value, settings);
        }

        internal static void PaintProgressBar(Graphics graphics, Rectangle clipBounds, float value,
            ProgressbarExSettings progressBarSettings)
        {
            try
            {
                // Inset 2 pixels per side: for a 200x30 client this gives 2,2,196,26, so the inner
                // border and fill sit inside the outer background.
                clipBounds.X += 2;
                clipBounds.Y += 2;
                clipBounds.Width -= 4;
                clipBounds.Height -= 4;

                Image shortImage;

                switch (progressBarSettings.ProgressImage)
                {
                    case ProgressImage.Green:
                        // The image is scaled to 1 pixel wide and the full inner height; the
                        // TextureBrush then tiles it horizontally to form the bar.
                        shortImage = new Bitmap(Resources.Green, 1, clipBounds.Height);
                        break;
                    case ProgressImage.Red:
                        shortImage = new Bitmap(Resources.Red, 1, clipBounds.Height);
                        break;
                    case ProgressImage.Yellow:
                        shortImage = new Bitmap(Resources.Yellow, 1, clipBounds.Height);
                        break;
                    default:
                        shortImage = new Bitmap(Resources.Blue, 1, clipBounds.Height);
                        break;
                }

                PaintBackground(graphics, clipBounds, progressBarSettings);

                // The background is drawn first, so a very small control still shows its frame;
                // the bar needs more than 4 pixels of height because its fill height is Height-3.
                if (clipBounds.Width <= 0 || clipBounds.Height <= 4)
                {
                    shortImage.Dispose();
                    return;
                }

                TextureBrush brush = new TextureBrush(shortImage);
                // Aligns the texture tile with the top of the inner area so the image's gradient
                // lines up vertically.
                brush.TranslateTransform(clipBounds.X, clipBounds.Y);
                PaintContinuousStyle(graphics, clipBounds, value, brush, progressBarSettings);
                brush.Dispose();

                shortImage.Dispose();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private static void PaintContinuousStyle(Graphics graphics, Rectangle clipBounds, float value,
            Brush progressBrush, ProgressbarExSettings progressBarSettings)
        {
            try
            {
                // Converts value to a percent of settings.MaxValue, not the inherited Maximum: 50
                // of 200 gives 25. A MaxValue of zero or less uses the raw value.
                float newValue = progressBarSettings.MaxValue > 0
                    ? value / (progressBarSettings.MaxValue / 100f)
                    : value;


                // For 50% of a 196-wide area the fill is 98-2 = 96 pixels.
                float width = newValue * clipBounds.Width / 100 - 2;
                string text = newValue + " " + progressBarSettings.TextBehindPercentNumber;
                Size textSize = graphics.MeasureString(text, progressBarSettings.FontProgressBar).ToSize();
                float textWidth = textSize.Width;
                float textHeight = textSize.Height;

                PointF point =
                    new PointF(clipBounds.Width / 2f - textWidth / 2f, clipBounds.Height / 2f - textHeight / 2f);

                point.X += clipBounds.X;
                point.Y += clipBounds.Y;

                graphics.CompositingQuality = CompositingQuality.HighQuality;

                // Passive-colour label is drawn only while the fill's right edge has not reached
                // the label's left edge. With X=2 and a 30-wide label at 85, that holds while
                // width is at most 83.
                if (clipBounds.Height >= progressBarSettings.FontHeightProgressBar && clipBounds.Width >= textWidth &&
                    width + clipBounds.X <= point.X)
                    graphics.DrawString(text, progressBarSettings.FontProgressBar,
                        new SolidBrush(progressBarSettings.PassiveForeColor), point);

                if (value > 0)
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // Starts 1 pixel inside the inset area; a value of 0 draws no fill, only the
                    // passive label.
                    graphics.FillRectangle(progressBrush, clipBounds.X + 1, clipBounds.Y + 1, width, clipBounds.Height - 3);

                    // Once the fill passes the label's left edge, the label is redrawn in the
                    // active colour on top of the bar.
                    if (width > 0 && width + clipBounds.X > point.X && clipBounds.Height >= progressBarSettings.FontHeightProgressBar && 
                        clipBounds.Width >= textWidth)
                        graphics.DrawString(text, progressBarSettings.FontProgressBar,
                            new SolidBrush(progressBarSettings.ActiveForeColor), point);
                }

                progressBrush.Dispose();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Releases the designer component container, if one was created, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
