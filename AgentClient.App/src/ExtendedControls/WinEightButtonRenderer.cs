/*
 * Paints a custom button onto the Graphics and clip rectangle carried by a PaintButtonEventArgs.
 * The button gets a flat solid fill, then a one-pixel border with cut corners drawn twice (an
 * outer ring and an inner ring one pixel in), then an optional image and the caption.
 * PaintWinEightButton is the entry point: it picks the fill colour and border pens from the
 * enabled flag, focus and the ButtonMouseStatus passed in, then paints fill and borders, image and
 * text in that order, so later layers sit on top. The fill and text helpers read their bounds
 * through GetRectangle and return early on an empty clip. DrawBackground is a separate public call
 * that outlines a rectangle and sets four corner pixels in a given colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ExtendedControls
{
    /// <summary>
    /// Holds no per-button state: every colour and pen is fixed at type initialisation, and only
    /// the two background fields change, on each DrawBackground call.
    /// </summary>
    internal static class WinEightButtonRenderer
    {
        #region 成员变量

        #region 颜色

        // 一般情况填充颜色
        private static readonly Color normalColor = Color.FromArgb(235, 235, 235);

        // 鼠标停在控件上时的颜色
        private static readonly Color mouseOverColor = Color.FromArgb(217, 240, 252);

        // 按下鼠标时的颜色
        private static readonly Color mouseDownColor = Color.FromArgb(196, 229, 246);

        // 失效时的颜色
        private static readonly Color unenabledColor = Color.FromArgb(173, 178, 181);

        #endregion

        #region  画笔定义

        // 一般情况画笔颜色定义
        private static readonly Pen penNormalBorderOne = new Pen(Color.FromArgb(112, 112, 112));
        /// <summary>
        /// In each pair, the first pen draws the outer ring on the clip's outermost pixels and the
        /// second draws the inner ring one pixel inside it.
        /// </summary>
        private static readonly Pen penNormalBorderTwo = new Pen(Color.FromArgb(252, 252, 252));

        // 鼠标停在控件上时画笔颜色定义
        private static readonly Pen penMouseEnterOne = new Pen(Color.FromArgb(60, 127, 177));
        private static readonly Pen penMouseEnterTwo = new Pen(Color.FromArgb(245, 251, 254));

        // 鼠标单击时画笔颜色定义
        private static readonly Pen penMouseDownOne = new Pen(Color.FromArgb(44, 98, 139));
        /// <summary>
        /// The pressed state uses three pens: One for the outer ring, Two for the inner ring's top
        /// edge and the upper half of its sides, and Three for the lower half of those sides.
        /// </summary>
        private static readonly Pen penMouseDownTwo = new Pen(Color.FromArgb(154, 186, 203));
        private static readonly Pen penMouseDownThree = new Pen(Color.FromArgb(105, 161, 191));

        // 获得焦点时的画笔颜色定义
        private static readonly Pen focusedBorderPenOne = new Pen(Color.FromArgb(60, 127, 177));
        private static readonly Pen focusedBorderPenTwo = new Pen(Color.FromArgb(72, 216, 251));

        // 失效时的画笔颜色定义
        private static readonly Pen penUnenabledBorder = new Pen(unenabledColor);

        #endregion

        #endregion

        /// <summary>
        /// Callers must pass this class's own nested ButtonMouseStatus. An enabled button with a
        /// value outside its three members throws ArgumentOutOfRangeException before anything is
        /// drawn, while a disabled button ignores the status entirely.
        /// </summary>
        internal static void PaintWinEightButton(PaintButtonEventArgs eventArgs,
                                                 ButtonMouseStatus buttonMouseStatus)
        {
            if (eventArgs.Enabled == true)
            {
                switch (buttonMouseStatus)
                {
                    case ButtonMouseStatus.Normal:
                        // Focus changes the border pens only in the Normal state; the hover and
                        // pressed states paint the same way whether focused or not.
                        if (eventArgs.Focused == true)
                        {
                            PaintButton(eventArgs, normalColor, focusedBorderPenOne,
                                focusedBorderPenTwo);
                        }
                        else
                        {
                            PaintButton(eventArgs, normalColor, penNormalBorderOne, penNormalBorderTwo);
                        }
                        break;
                    case ButtonMouseStatus.MouseOver:
                        PaintButton(eventArgs, mouseOverColor, penMouseEnterOne, penMouseEnterTwo);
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
                // When disabled, status and focus are ignored: the normal flat fill is drawn with
                // a grey outer ring and the normal inner ring, and the image and text helpers grey
                // themselves out.
                PaintButton(eventArgs, normalColor, penUnenabledBorder, penNormalBorderTwo);
            }
            // The image is drawn before the text, so where the two overlap the caption lies on top
            // of the image.
            DrawImage(eventArgs);
            DrawButtonText(eventArgs);
        }

        /// <summary>
        /// Fills the whole clip with colorOne, then draws the penOne ring on the outermost pixels
        /// and the penTwo ring one pixel in. DrawBorder takes right and bottom coordinates, hence
        /// the "+ width - 1" terms. For a clip of (0,0,80,24), the outer ring spans (0,0)-(79,23)
        /// and the inner ring spans (1,1)-(78,22).
        /// </summary>
        private static void PaintButton(PaintButtonEventArgs eventArgs, Color colorOne, Pen penOne,
                                        Pen penTwo)
        {
            Graphics graphics;
            Brush brush = new SolidBrush(colorOne);
            int width, height;
            int pointX, pointY;
            // eventArgs中获取Graphics对象，以及绘制范围
            if (GetRectangle(eventArgs, out graphics, out width, out height, out pointX, out pointY))
            {
                return;
            }

            // 用单色填充按钮
            graphics.FillRectangle(brush, pointX, pointY, width, height);
            // 绘制一圈边框
            DrawBorder(graphics, penOne, pointX, pointY, pointX + width - 1, pointY + height - 1);
            // 再绘制一次边框
            DrawBorder(graphics, penTwo, pointX + 1, pointY + 1, pointX + width - 2,
                       pointY + height - 2);
        }

        /// <summary>
        /// Pressed look: the whole clip is filled with mouseDownColor, the outer ring is drawn with
        /// penMouseDownOne, and the inner ring is drawn by DrawBorderMouseDown so that its sides
        /// change pen halfway down.
        /// </summary>
        private static void PaintButtonMouseDown(PaintButtonEventArgs eventArgs)
        {
            Graphics graphics;
            Brush brush = new SolidBrush(mouseDownColor);
            int width, height;
            int pointX, pointY;
            // eventArgs中获取Graphics对象，以及绘制范围
            if (GetRectangle(eventArgs, out graphics, out width, out height, out pointX, out pointY))
            {
                return;
            }

            // 用单色填充按钮
            graphics.FillRectangle(brush, pointX, pointY, width, height);
            // 绘制一圈边框
            DrawBorder(graphics, penMouseDownOne, pointX, pointY, pointX + width - 1, pointY + height - 1);
            // DrawBorderMouseDown takes a right x but a height rather than a bottom y, so this
            // passes height - 2, not pointY + height - 2. For a clip of (0,0,80,24) it gets pointX
            // 1, pointY 1, right 78 and height 22.
            DrawBorderMouseDown(graphics, penMouseDownTwo, penMouseDownThree, pointX + 1, pointY + 1,
                                pointX + width - 2, height - 2);
        }

        /// <summary>
        /// Despite their names, width and height here are the inclusive right x and bottom y. The
        /// four extreme corner pixels are skipped, which cuts each corner by one pixel. For
        /// (0,0,9,5): the top edge covers x 1..8 at y 0, step pixels sit at (0,1)-(1,1) and
        /// (8,1)-(9,1), the sides run at x 0 and 9 for y 2..3, and the bottom mirrors the top.
        /// </summary>
        private static void DrawBorder(Graphics graphics, Pen borderPenOne, int pointX, int pointY,
                                       int width, int height)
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
        /// Here width is the right x, as in DrawBorder, but height is a height measured from
        /// pointY. The top edge and corner steps match DrawBorder, there are no bottom corner
        /// steps, and the sides switch from borderPenOne to borderPenTwo at the middle. With pointY
        /// 1 and height 22: upper sides cover y 3..9, lower sides y 10..20, and the bottom edge is
        /// at y 21.
        /// </summary>
        private static void DrawBorderMouseDown(Graphics graphics, Pen borderPenOne, Pen borderPenTwo,
                                                int pointX, int pointY, int width /*右点x*/, int height)
        {
            graphics.DrawLine(borderPenOne, pointX + 1, pointY, width - 1, pointY);
            graphics.DrawLine(borderPenOne, width - 1, pointY + 1, width, pointY + 1);
            graphics.DrawLine(borderPenOne, pointX, pointY + 1, pointX + 1, pointY + 1);
            // The bottom edge uses the pressed fill colour, so the inner ring shows no bottom line
            // against the fill.
            graphics.DrawLine(new Pen(mouseDownColor), pointX + 1, pointY + height - 2, width - 1,
                              pointY + height - 2);
            graphics.DrawLine(borderPenOne, width, pointY + 2, width, height / 2 + pointY - 3);
            graphics.DrawLine(borderPenOne, pointX, pointY + 2, pointX, height / 2 + pointY - 3);
            graphics.DrawLine(borderPenTwo, width, height / 2 + pointY - 2, width, height + pointY - 3);
            graphics.DrawLine(borderPenTwo, pointX, height / 2 + pointY - 2, pointX, height + pointY - 3);
        }

        /// <summary>
        /// Places the image inside the clip by ImageAlign, with a 4-pixel margin from the edges it
        /// is aligned to; centred alignments subtract half the image size from half the clip size
        /// using integer division. For example, a clip 80 wide with a 16-pixel image gives
        /// TopCenter x = 40 - 8 = 32 and TopRight x = 80 - 16 - 4 = 60. Any value outside the nine
        /// ContentAlignment members throws.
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
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width - buttonImage.Width - 4,
                                        4);
                    break;
                case ContentAlignment.MiddleLeft:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, 4, height / 2 - offsetY);
                    break;
                case ContentAlignment.MiddleCenter:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width / 2 - offsetX,
                                        height / 2 - offsetY);
                    break;
                case ContentAlignment.MiddleRight:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, width - buttonImage.Width - 4,
                                        height / 2 - offsetY);
                    break;
                case ContentAlignment.BottomLeft:
                    DrawImageOnPosition(eventArgs, width, height, pointX, pointY, 4,
                                        height - buttonImage.Height - 4);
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
        /// Offsets are raised to at least 3 and each image dimension is capped at the clip size
        /// minus 7. Example: a clip 20 wide with a centred 32-pixel image gives offset 10 - 16 =
        /// -6, raised to 3, and width 32 capped to 13, so the image covers x 3..15.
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
                // Each paint of a disabled button builds a grey bitmap, disposed once drawn.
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
            // With ScaleImage the image is stretched into the capped rectangle; otherwise it is
            // drawn at its natural size and cut off at that rectangle.
            if (eventArgs.ScaleImage == true)
            {
                eventArgs.Graphics.DrawImage(image,
                                             new Rectangle(pointX + offsetPointX, pointY + offsetPointY,
                                                           imageWidth, imageHeight));
            }
            else
            {
                eventArgs.Graphics.DrawImageUnscaledAndClipped(image,
                                                               new Rectangle(pointX + offsetPointX,
                                                                             pointY + offsetPointY, imageWidth,
                                                                             imageHeight));
            }
            // The reference check means only the greyscale copy is disposed; an enabled button's
            // own ButtonImage is never disposed here.
            if (image != eventArgs.ButtonImage)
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
            // Each input-channel row puts the same weight into R, G and B, so every output channel
            // equals 0.3R + 0.43G + 0.11B, and alpha is scaled by 0.65. The weights sum to 0.84,
            // so opaque white becomes a grey of about 214 with alpha about 166, making the
            // disabled image both darker and partly transparent.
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
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0,
                        original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object 
            g.Dispose();
            // The caller owns the returned bitmap; DrawImageOnPosition disposes it after drawing.
            return newBitmap;
        }

        /// <summary>
        /// Measures the caption with GDI+ MeasureString rounded up to whole pixels, shrinks the box
        /// to fit inside the clip, centres it and draws it with GDI TextRenderer. When disabled,
        /// ForeColor is replaced by unenabledColor.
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
                foreColor = unenabledColor;
            }

            // 文字宽度和高度
            Size stringSize = Size.Ceiling(graphics.MeasureString(text, font));
            int textWidth = stringSize.Width;
            int textHeight = stringSize.Height;
            // Text taller or wider than the clip is cut to the clip size minus 8, which leaves a
            // 4-pixel margin on each side.
            if (height < textHeight)
            {
                textHeight = height - 8;
            }
            if (width < textWidth)
            {
                textWidth = width - 8;
            }
            // If the clip cannot hold a text area of at least 4×4 pixels, no caption is drawn.
            if (textWidth < 4 || textHeight < 4)
            {
                return;
            }
            // 文字相对按钮的位置
            Point textPointXY = new Point((int)(width / 2.0 - textWidth / 2.0),
                                          (int)(height / 2.0 - textHeight / 2.0));
            // The centred position is truncated by the int cast and then held at least 4 pixels in
            // from the clip edge. Example: a clip of 80×24 with 40×15 text gives (20, 4.5), which
            // becomes (20, 4).
            if (textPointXY.X < 4)
            {
                textPointXY.X = 4;
            }
            if (textPointXY.Y < 4)
            {
                textPointXY.Y = 4;
            }
            // Text that fits but comes within 8 pixels of the clip height is still cut down. With
            // height 20 and text height 15, 15 + 8 ≥ 20, so the height becomes 12, drawn from y 4
            // to 16.
            if (textHeight + 8 >= height)
            {
                textHeight = height - 8;
            }

            // The ellipsis is used only when the text box reaches width - 8. For a clip 50 wide
            // and text 60 wide, the box was cut to 42, 42 + 8 = 50, and the text starts at x 25 -
            // 21 = 4.
            if (textWidth + 8 >= width)
            {
                // 默认使用GDI方法绘制文字TextRenderer，不超出按钮边界
                TextRenderer.DrawText(graphics, text, font,
                                      new Rectangle(pointX + textPointXY.X, pointY + textPointXY.Y, textWidth,
                                                    textHeight), foreColor, TextFormatFlags.EndEllipsis);
            }
            else
            {
                // 默认使用GDI方法绘制文字TextRenderer，不超出按钮边界
                TextRenderer.DrawText(graphics, text, font,
                                      new Rectangle(pointX + textPointXY.X, pointY + textPointXY.Y, textWidth,
                                                    textHeight), foreColor);
            }
        }

        /// <summary>
        /// Copies out the Graphics and the clip bounds. It returns true when the clip has no area,
        /// meaning the caller should skip drawing; true here means stop, not success.
        /// </summary>
        private static bool GetRectangle(PaintButtonEventArgs eventArgs, out Graphics graphics, out int width,
                                         out int height, out int pointX, out int pointY)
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
            // backColor. DrawRectangle with width - 1 and height - 1 covers exactly the clip's
            // outermost pixels, and then the pixel diagonally inside each corner is filled. For
            // (0,0,80,24), that outlines (0,0)-(79,23) and sets (1,1), (78,1), (1,22) and (78,22).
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

        #region 背景画笔

        /// <summary>
        /// Assigned by DrawBackground and read only within that same call.
        /// </summary>
        private static Pen penBackgroundBorder;
        private static Brush brushBackgroundBorder;

        #endregion

        #region 枚举定义

        /// <summary>
        /// Nested enum, so it is a distinct type from any same-named enum in other classes;
        /// PaintWinEightButton accepts only this one.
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
