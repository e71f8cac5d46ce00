/*
 * Paints a custom button onto the Graphics and clip rectangle of a PaintButtonEventArgs. The
 * button gets a two-band vertical gradient fill, two one-pixel borders with cut corners, an
 * optional image and the caption. PaintWinSevenButton chooses four gradient colours and two border
 * pens from the enabled flag, focus and the ButtonMouseStatus passed in, then paints fill and
 * borders, image and text in that order. The fill starts 3 pixels inside the clip and the borders
 * sit at 1 and 2 pixels in, so this path leaves the outermost pixel ring unpainted. DrawBackground
 * is a separate public call that paints that ring and four corner pixels in a chosen colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ExtendedControls
{
    /// <summary>
    /// Holds no per-button state; only the two background fields below change, and only when
    /// DrawBackground is called.
    /// </summary>
    internal static class WinSevenButtonRenderer
    {
        #region 背景画笔

        /// <summary>
        /// Reassigned by every DrawBackground call and used only inside it.
        /// </summary>
        private static Pen penBackgroundBorder;
        private static Brush brushBackgroundBorder;

        #endregion

        #region 成员变量

        #region 颜色

        // 一般情况填充颜色
        private static readonly Color[] normalColors =
            new[]
                {
                    Color.FromArgb(242, 242, 242), Color.FromArgb(235, 235, 235), Color.FromArgb(221, 221, 221),
                    Color.FromArgb(207, 207, 207)
                };

        // 鼠标停在控件上时的颜色
        private static readonly Color[] mouseOverColors =
            new[]
                {
                    Color.FromArgb(234, 246, 253), Color.FromArgb(217, 240, 252), Color.FromArgb(190, 230, 253),
                    Color.FromArgb(167, 217, 245)
                };

        // 按下鼠标时的颜色
        private static readonly Color[] mouseDownColors =
            new[]
                {
                    Color.FromArgb(229, 244, 252), Color.FromArgb(196, 229, 246), Color.FromArgb(152, 209, 239),
                    Color.FromArgb(104, 179, 219)
                };

        // 失效时的颜色
        private static readonly Color[] unenabledColors =
            new[]
                {
                    Color.FromArgb(242, 242, 242), Color.FromArgb(173, 178, 181)
                };

        #endregion

        #region 画笔定义

        // 一般情况画笔颜色定义
        private static readonly Pen penNormalBorderOne = new Pen(Color.FromArgb(112, 112, 112));
        /// <summary>
        /// In each pair, the first pen draws the outer ring one pixel in from the clip edge and the
        /// second draws the inner ring two pixels in.
        /// </summary>
        private static readonly Pen penNormalBorderTwo = new Pen(Color.FromArgb(252, 252, 252));

        // 鼠标停在控件上时画笔颜色定义
        private static readonly Pen penMouseEnterOne = new Pen(Color.FromArgb(60, 127, 177));
        private static readonly Pen penMouseEnterTwo = new Pen(Color.FromArgb(245, 251, 254));

        // 鼠标单击时画笔颜色定义
        private static readonly Pen penMouseDownOne = new Pen(Color.FromArgb(44, 98, 139));
        /// <summary>
        /// The pressed state uses three pens: One for the outer ring, Two for the inner ring's top
        /// and upper sides, and Three for its lower sides.
        /// </summary>
        private static readonly Pen penMouseDownTwo = new Pen(Color.FromArgb(154, 186, 203));
        private static readonly Pen penMouseDownThree = new Pen(Color.FromArgb(105, 161, 191));

        // 获得焦点时的画笔颜色定义
        private static readonly Pen focusedBorderPenOne = new Pen(Color.FromArgb(60, 127, 177));
        private static readonly Pen focusedBorderPenTwo = new Pen(Color.FromArgb(72, 216, 251));

        // 失效时的画笔颜色定义
        private static readonly Pen penUnenabledBorder = new Pen(unenabledColors[1]);

        #endregion

        #endregion

        /// <summary>
        /// Callers must pass this class's nested ButtonMouseStatus. For an enabled button, an
        /// unknown value throws before any drawing, while a disabled button ignores the status.
        /// </summary>
        internal static void PaintWinSevenButton(PaintButtonEventArgs eventArgs,
                                                 ButtonMouseStatus buttonMouseStatus)
        {
            if (eventArgs.Enabled == true)
            {
                switch (buttonMouseStatus)
                {
                    case ButtonMouseStatus.Normal:
                        // Each colour array is read as upper band top to bottom (indexes 0 and 1)
                        // and lower band top to bottom (indexes 2 and 3). Focus changes only the
                        // border pens, and only in the Normal state.
                        if (eventArgs.Focused == true)
                        {
                            PaintButton(eventArgs, normalColors[0], normalColors[1], normalColors[2],
                                        normalColors[3], focusedBorderPenOne, focusedBorderPenTwo);
                        }
                        else
                        {
                            PaintButton(eventArgs, normalColors[0], normalColors[1], normalColors[2],
                                        normalColors[3], penNormalBorderOne, penNormalBorderTwo);
                        }
                        break;
                    case ButtonMouseStatus.MouseOver:
                        PaintButton(eventArgs, mouseOverColors[0], mouseOverColors[1], mouseOverColors[2],
                                    mouseOverColors[3], penMouseEnterOne, penMouseEnterTwo);
                        break;
                    case ButtonMouseStatus.MouseDown:
                        PaintButtonMouseDown(eventArgs);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("buttonMouseStatus");
                }
            }
            else
            {
                // Passing normalColors[0] four times makes both bands flat. The outer ring is
                // grey, and the image and text helpers apply their own disabled look.
                PaintButton(eventArgs, normalColors[0], normalColors[0], normalColors[0], normalColors[0], penUnenabledBorder, penNormalBorderTwo);
            }
            DrawImage(eventArgs);
            DrawButtonText(eventArgs);
        }

        /// <summary>
        /// Fills the upper band with a colorOne→colorTwo gradient and the lower band with
        /// colorThree→colorFour, each inset 3 pixels from the left, right and outer edges. It then
        /// draws the penOne ring one pixel in and the penTwo ring two pixels in, framing the fill.
        /// </summary>
        private static void PaintButton(PaintButtonEventArgs eventArgs, Color colorOne,
                                        Color colorTwo, Color colorThree, Color colorFour, Pen penOne,
                                        Pen penTwo)
        {
            Graphics graphics;
            int width, height;
            int pointX, pointY;
            // eventArgs中获取Graphics对象，以及绘制范围
            if (GetRectangle(eventArgs, out graphics, out width, out height, out pointX, out pointY))
            {
                return;
            }

            // Integer division makes separatorHeight -1 for heights under 24, 0 for heights 24..47
            // and 1 for heights 48..71. For height 48: 24 / 6 = 4, / 2 = 2, - 1 = 1.
            int separatorHeight = height / 2 / 6 / 2 - 1;
            // The upper band ends where the lower band begins, at pointY + height/2 -
            // separatorHeight. For height 48 the upper band covers rows 3..22 and the lower band
            // rows 23..44, relative to pointY.
            int pointY2 = pointY + height / 2 - separatorHeight;

            // 用渐变色填充按钮
            PaintGradientCell(graphics, colorOne, colorTwo, pointX + 3, pointY + 3, width - 6,
                              height / 2 - separatorHeight - 3);
            // The lower band's height is computed from pointY2 so that it stops 3 pixels above the
            // clip bottom, whatever the split point.
            PaintGradientCell(graphics, colorThree, colorFour, pointX + 3, pointY2, width - 6,
                              pointY + height - pointY2 - 3);

            // 绘制一圈边框
            DrawBorder(graphics, penOne, pointX + 1, pointY + 1, pointX + width - 2, pointY + height - 2);
            // 再绘制一次边框
            DrawBorder(graphics, penTwo, pointX + 2, pointY + 2, pointX + width - 3, pointY + height - 3);
        }

        private static void PaintButtonMouseDown(PaintButtonEventArgs eventArgs)
        {
            Graphics graphics;
            int width, height;
            int pointX, pointY;
            // eventArgs中获取Graphics对象，以及绘制范围
            if (GetRectangle(eventArgs, out graphics, out width, out height, out pointX, out pointY))
            {
                return;
            }

            int separatorHeight = height / 2 / 6 / 2 - 1;
            // Adding separatorHeight here, instead of subtracting it, moves the split by two
            // separators relative to the normal look. At height 48 the upper band covers 3..24 and
            // the lower band 25..44, two rows lower than normal; below height 24 the split sits
            // two rows higher.
            int pointY2 = pointY + height / 2 + separatorHeight;
            // 用渐变色填充按钮
            PaintGradientCell(graphics, mouseDownColors[0], mouseDownColors[1], pointX + 3, pointY + 3,
                              width - 6, height / 2 + separatorHeight - 3);
            PaintGradientCell(graphics, mouseDownColors[2], mouseDownColors[3], pointX + 3, pointY2,
                              width - 6, pointY + height - pointY2 - 3);

            // 绘制一圈边框
            DrawBorder(graphics, penMouseDownOne, pointX + 1, pointY + 1, pointX + width - 2,
                       pointY + height - 2);

            // DrawBorderMouseDown's last argument is a height measured from pointY, not a bottom
            // coordinate, hence height - 3.
            DrawBorderMouseDown(graphics, penMouseDownTwo, penMouseDownThree, pointX + 2, pointY + 2,
                                pointX + width - 3, height - 3);
        }

        /// <summary>
        /// Returns early on a cell with no area, which the split math produces on small buttons.
        /// Example: height 4 gives separatorHeight -1, and the upper band height is 2 + 1 - 3 = 0;
        /// any clip 6 or fewer pixels wide skips both bands.
        /// </summary>
        private static void PaintGradientCell(Graphics graphics, Color colorOne, Color colorTwo,
                                              int pointX, int pointY, int width, int height)
        {
            if (height <= 0 || width <= 0)
            {
                return;
            }
            Rectangle rectangle = new Rectangle(pointX, pointY, width, height);
            // The brush runs from the top of the cell to its bottom, so the blend spans the cell.
            Point point = new Point(0, pointY);
            Point pointE = new Point(0, pointY + height);
            // Both points have x 0, so the colour varies only with y. The brush is disposed right
            // after its single fill.
            System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush =
                new System.Drawing.Drawing2D.LinearGradientBrush(point, pointE, colorOne, colorTwo);
            graphics.FillRectangle(linearGradientBrush, rectangle);
            linearGradientBrush.Dispose();
        }

        /// <summary>
        /// Despite their names, width and height are the inclusive right x and bottom y, and each
        /// corner is cut by one pixel. With PaintButton's offsets on a clip of (0,0,80,24), the
        /// outer ring's top edge covers x 2..77 at y 1 and its sides run at x 1 and 78 for y 3..20.
        /// </summary>
        private static void DrawBorder(Graphics graphics, Pen borderPenOne, int pointX, int pointY, int width,
                                       int height)
        {
            graphics.DrawLine(borderPenOne, pointX + 1, pointY, width - 1, pointY);
            graphics.DrawLine(borderPenOne, width - 1, pointY + 1, width, pointY + 1);
            graphics.DrawLine(borderPenOne, pointX, pointY + 1, pointX + 1, pointY + 1);
            graphics.DrawLine(borderPenOne, pointX + 1, height, width - 1, height);
            graphics.DrawLine(borderPenOne, width - 1, height - 1, width, height - 1);
            graphics.DrawLine(borderPenOne, pointX, height - 1, pointX + 1, height - 1);
            graphics.DrawLine(borderPenOne, width, pointY + 2, width, height - 2);
            graphics.DrawLine(borderPenOne, pointX, pointY + 2, pointX, height - 2);
        }

        /// <summary>
        /// Here width is a right x but height is a height from pointY. The sides use borderPenOne
        /// down to the middle and borderPenTwo below it, and there are no bottom corner steps. With
        /// pointY 2 and height 21: upper sides cover y 4..9, lower sides y 10..20, and the bottom
        /// edge is at y 21.
        /// </summary>
        private static void DrawBorderMouseDown(Graphics graphics, Pen borderPenOne, Pen borderPenTwo,
                                                int pointX, int pointY, int width /*右点x*/, int height)
        {
            graphics.DrawLine(borderPenOne, pointX + 1, pointY, width - 1, pointY);
            graphics.DrawLine(borderPenOne, width - 1, pointY + 1, width, pointY + 1);
            graphics.DrawLine(borderPenOne, pointX, pointY + 1, pointX + 1, pointY + 1);
            // The bottom edge takes mouseDownColors[3], the lower band's end colour, so it merges
            // with the bottom of the pressed fill.
            graphics.DrawLine(new Pen(mouseDownColors[3]), pointX + 1, pointY + height - 2, width - 1,
                              pointY + height - 2);
            graphics.DrawLine(borderPenOne, width, pointY + 2, width, height / 2 + pointY - 3);
            graphics.DrawLine(borderPenOne, pointX, pointY + 2, pointX, height / 2 + pointY - 3);
            graphics.DrawLine(borderPenTwo, width, height / 2 + pointY - 2, width, height + pointY - 3);
            graphics.DrawLine(borderPenTwo, pointX, height / 2 + pointY - 2, pointX, height + pointY - 3);
        }

        /// <summary>
        /// Aligns the image in the clip with a 4-pixel margin and integer-halved centring. Example:
        /// a clip of 80×24 with a 16×16 image at BottomRight gives offsets (80 - 16 - 4, 24 - 16 -
        /// 4) = (60, 4). Any unknown alignment throws.
        /// </summary>
        private static void DrawImage(PaintButtonEventArgs eventArgs)
        {
            if (eventArgs.ButtonImage == null)
            {
                return;
            }
            Rectangle clipRectangle = eventArgs.ClipRectangle;
            int width = clipRectangle.Width;
            int height = clipRectangle.Height;
            int pointX = clipRectangle.X;
            int pointY = clipRectangle.Y;
            Image buttonImage = eventArgs.ButtonImage;
            int offsetX = buttonImage.Width / 2;
            int offsetY = buttonImage.Height / 2;
            switch (eventArgs.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, 4, 4);
                    break;
                case ContentAlignment.TopCenter:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width / 2 - offsetX, 4);
                    break;
                case ContentAlignment.TopRight:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width - buttonImage.Width - 4, 4);
                    break;
                case ContentAlignment.MiddleLeft:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, 4, height / 2 - offsetY);
                    break;
                case ContentAlignment.MiddleCenter:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width / 2 - offsetX, height / 2 - offsetY);
                    break;
                case ContentAlignment.MiddleRight:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width - buttonImage.Width - 4,
                                        height / 2 - offsetY);
                    break;
                case ContentAlignment.BottomLeft:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, 4, height - buttonImage.Height - 4);
                    break;
                case ContentAlignment.BottomCenter:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width / 2 - offsetX,
                                        height - buttonImage.Height - 4);
                    break;
                case ContentAlignment.BottomRight:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY,
                                        width - buttonImage.Width - 4, height - buttonImage.Height - 4);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("eventArgs");
            }
        }

        /// <summary>
        /// Offsets are raised to at least 3, the first fill pixel past the two borders, and each
        /// dimension is capped at the clip size minus 7. Example: a clip 24 tall with a
        /// 32-pixel-tall image at MiddleLeft gives y offset 12 - 16 = -4, raised to 3, and height
        /// capped to 17.
        /// </summary>
        private static void DrawImageOnPosition(PaintButtonEventArgs eventArgs, int width, int height,
                                                int pointX, int pointY, int offsetPointX, int offsetPointY)
        {
            Image image = eventArgs.ButtonImage;
            // 图片大小
            int imageWidth = image.Width;
            int imageHeight = image.Height;
            // Button不可用时，图片变成灰度
            if (eventArgs.Enabled == false)
            {
                // Each paint while disabled builds a grey bitmap, disposed once drawn.
                image = BitmapGrayscale(image);
            }
            if (offsetPointX < 3)
            {
                offsetPointX = 3;
            }
            if (offsetPointY < 3)
            {
                offsetPointY = 3;
            }
            if (imageWidth > width - 7)
            {
                imageWidth = width - 7;
            }
            if (imageHeight > height - 7)
            {
                imageHeight = height - 7;
            }
            // ScaleImage stretches the image into the capped rectangle; otherwise it is drawn at
            // its own size and clipped to that rectangle.
            if (eventArgs.ScaleImage == true)
            {
                eventArgs.Graphics.DrawImage(
                        image, new Rectangle(pointX + offsetPointX, pointY + offsetPointY, imageWidth, imageHeight));
            }
            else
            {
                eventArgs.Graphics.DrawImageUnscaledAndClipped(
                        image, new Rectangle(pointX + offsetPointX, pointY + offsetPointY, imageWidth, imageHeight));
            }
            // Only the greyscale copy is disposed; when enabled, image is still the caller's
            // ButtonImage and is left alone.
            if (!ReferenceEquals(image, eventArgs.ButtonImage))
            {
                image.Dispose();
            }
        }

        /// <summary> 
        /// 生成灰度图像
        /// </summary> 
        /// <param name="original">原始图像</param> 
        private static Bitmap BitmapGrayscale(Image original)
        {
            //create a blank bitmap the same size as original 
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image 
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix 
            System.Drawing.Imaging.ColorMatrix colorMatrix;
            // Every output colour channel becomes 0.3R + 0.43G + 0.11B, and alpha is multiplied by
            // 0.65. Pure opaque red (255,0,0) therefore becomes a grey of roughly 76 with alpha
            // about 166.
            colorMatrix = new System.Drawing.Imaging.ColorMatrix(new float[][] {
                                                       new float[] {(float)0.3, (float)0.3, (float)0.3, 0, 0},
                                                       new float[] {(float)0.43, (float)0.43, (float)0.43, 0, 0},
                                                       new float[] {(float)0.11, (float)0.11, (float)0.11, 0, 0},
                                                       new float[] {0, 0, 0, (float)0.65, 0},
                                                       new float[] {0, 0, 0, 0, 1}});

            //create some image attributes 
            System.Drawing.Imaging.ImageAttributes attributes =
                new System.Drawing.Imaging.ImageAttributes();

            //set the color matrix attribute 
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image 
            //using the grayscale color matrix 
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
                        0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object 
            g.Dispose();
            // The new bitmap belongs to the caller, which disposes it after drawing.
            return newBitmap;
        }

        /// <summary>
        /// Measures the caption in whole pixels, fits it inside the clip, centres it and draws it
        /// with GDI TextRenderer; a disabled button uses unenabledColors[1] instead of ForeColor.
        /// </summary>
        private static void DrawButtonText(PaintButtonEventArgs eventArgs)
        {
            Graphics graphics;
            int width, height;
            int pointX, pointY;

            // eventArgs中获取Graphics对象，以及绘制范围
            if (GetRectangle(eventArgs, out graphics, out width, out height, out pointX, out pointY))
            {
                return;
            }

            // 设置文字内容
            string text = eventArgs.Text;
            // 设置字体
            Font font = eventArgs.Font;
            Color foreColor = eventArgs.ForeColor;

            if (eventArgs.Enabled == false)
            {
                foreColor = unenabledColors[1];
            }

            // 文字宽度和高度
            Size stringSize = Size.Ceiling(graphics.MeasureString(text, font));
            int textWidth = stringSize.Width;
            int textHeight = stringSize.Height;
            // An oversized caption is cut to the clip size minus 8. For example, 80-pixel-wide
            // text in a clip 60 wide becomes 52.
            if (height < textHeight)
            {
                textHeight = height - 8;
            }
            if (width < textWidth)
            {
                textWidth = width - 8;
            }
            // Nothing is drawn when the text area left is under 4 pixels in either direction.
            if (textWidth < 4 || textHeight < 4)
            {
                return;
            }
            // 文字相对按钮的位置
            Point textPointXY = new Point((int)(width / 2.0 - textWidth / 2.0), (int)(height / 2.0 - textHeight / 2.0));
            // The position is truncated by the int cast and held at least 4 pixels inside the
            // clip. With height 24 and text height 15, y = 4.5, which becomes 4.
            if (textPointXY.X < 4)
            {
                textPointXY.X = 4;
            }
            if (textPointXY.Y < 4)
            {
                textPointXY.Y = 4;
            }
            // Text that fits but lies within 8 pixels of the clip height is trimmed to height - 8.
            if (textHeight + 8 >= height)
            {
                textHeight = height - 8;
            }

            // The box width reaching width - 8 means the caption was cut or nearly fills the
            // button, so it is drawn with a trailing ellipsis.
            if (textWidth + 8 >= width)
            {
                // 默认使用GDI方法绘制文字TextRenderer，不超出按钮边界
                TextRenderer.DrawText(graphics, text, font,
                    new Rectangle(pointX + textPointXY.X, pointY + textPointXY.Y, textWidth, textHeight), foreColor, TextFormatFlags.EndEllipsis);
            }
            else
            {
                // 默认使用GDI方法绘制文字TextRenderer，不超出按钮边界
                TextRenderer.DrawText(graphics, text, font,
                    new Rectangle(pointX + textPointXY.X, pointY + textPointXY.Y, textWidth, textHeight), foreColor);
            }
        }

        /// <summary>
        /// A true result means the clip is empty and the caller should skip drawing.
        /// </summary>
        private static bool GetRectangle(PaintButtonEventArgs eventArgs, out Graphics graphics,
                                         out int width, out int height, out int pointX,
                                         out int pointY)
        {
            graphics = eventArgs.Graphics;
            Rectangle clipRectangle = eventArgs.ClipRectangle;
            {
                width = clipRectangle.Width;
                height = clipRectangle.Height;
                pointX = clipRectangle.X;
                pointY = clipRectangle.Y;
            }

            if (height <= 0 || width <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary> 绘制背景边框 </summary>
        /// <param name="clipRectangle">背景图形区域</param>
        /// <param name="backColor">背景色</param>
        public static void DrawBackground(Graphics graphics, Rectangle clipRectangle, Color backColor)
        {
            // Each call replaces both static background fields with a new pen and brush of
            // backColor, then paints the outermost pixel ring and the pixel diagonally inside each
            // corner. For (0,0,80,24), these are (1,1), (78,1), (1,22) and (78,22), exactly the
            // corners that the outer border at x 1..78 and y 1..22 leaves out.
            penBackgroundBorder = new Pen(backColor);
            brushBackgroundBorder = new SolidBrush(backColor);
            int width = clipRectangle.Width;
            int height = clipRectangle.Height;
            int pointX = clipRectangle.X;
            int pointY = clipRectangle.Y;
            graphics.DrawRectangle(penBackgroundBorder, pointX, pointY, width - 1, height - 1);
            graphics.FillRectangle(brushBackgroundBorder, pointX + 1, pointY + 1, 1, 1);
            graphics.FillRectangle(brushBackgroundBorder, pointX + width - 2, pointY + 1, 1, 1);
            graphics.FillRectangle(brushBackgroundBorder, pointX + 1, pointY + height - 2, 1, 1);
            graphics.FillRectangle(brushBackgroundBorder, pointX + width - 2, pointY + height - 2, 1, 1);
        }

        #region 枚举定义

        /// <summary>
        /// Nested enum, so it is a distinct type from same-named enums elsewhere;
        /// PaintWinSevenButton takes only this one.
        /// </summary>
        internal enum ButtonMouseStatus
        {
            Normal,
            MouseOver,
            MouseDown
        }

        #endregion
    }
}
