/*
 * Draws a button that paints its own background, border, image and text, with the fill colour
 * switching by hover and focus state. Four handlers attached when the control is created track
 * mouse-over and focus in two flags and set BackColor from four stored colours. OnPaint then reads
 * those flags and BackColor to choose between an inset bordered fill and a flat fill. The image is
 * placed by ImageAlign and drawn grey when disabled, and its size plus a margin is reserved so the
 * text box chosen by TextAlign sits beside, above or below it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    /// <summary>
    /// Button whose look is driven entirely by the hover and focus flags and the colours below, not
    /// by the base button painting.
    /// </summary>
    internal class FlatButton : Button
    {
        #region Private fields

        /// <summary>
        /// Margin in pixels between the control's edge and the image or text; it is also added to
        /// the image size when space is reserved, so a 16-pixel image reserves 20.
        /// </summary>
        private const int EdgeBuffer = 4;

        /// <summary>
        /// Image size plus EdgeBuffer, set in OnPaint only when an Image exists and then used to
        /// shrink or offset the text box; both are zero until a paint with an image has run.
        /// </summary>
        private int imageReserveWidth;
        private int imageReserveHeight;

        /// <summary>
        /// Fill used when the button is neither focused nor hovered; restored by the leave and
        /// lost-focus handlers.
        /// </summary>
        private Color colorNormal = SystemColors.Control;
        private Color colorNormalHover = Color.Silver;
        /// <summary>
        /// mouseEntered and hasFocus together pick one of four colours: neither gives colorNormal,
        /// hover alone colorNormalHover, focus alone colorFocus, both colorFocusHover.
        /// </summary>
        private bool mouseEntered;
        private bool hasFocus;
        private Color colorFocus;
        private Color colorFocusHover;

        private IContainer components = null;

        #endregion

        #region Public methods

        public FlatButton()
        {
            // These values match the DefaultValue attributes on the properties below, so the
            // designer treats them as unchanged.
            ColorFocusHover = Color.DarkGray;
            ColorFocus = Color.Gainsboro;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // colorNormal starts as SystemColors.Control, so BackColor is copied here only if
            // colorNormal has been set to Color.Empty before creation.
            if (colorNormal == Color.Empty)
            {
                colorNormal = BackColor;
            }

            // The handlers are attached at creation, so colour switching starts only once the
            // control exists.
            MouseEnter += HandleMouseEnter;
            MouseLeave += HandleMouseLeave;
            GotFocus += HandleGotFocus;
            LostFocus += HandleLostFocus;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Write-only; a new value takes effect the next time a focus or mouse event sets
        /// BackColor.
        /// </summary>
        [Category("FlatButton Appearance")]
        [Description("The control's Color when it has focus")]
        [DefaultValue(typeof(Color), "Gainsboro")]
        internal Color ColorFocus
        {
            set { colorFocus = value; }
        }

        [Category("FlatButton Appearance")]
        [Description("The control's Color when it has focus and" +
                     " the mouse cursor is hovering over it.")]
        [DefaultValue(typeof(Color), "DarkGray")]
        internal Color ColorFocusHover
        {
            set { colorFocusHover = value; }
        }

        [Category("FlatButton Appearance")]
        [Description("The control's Color when the mouse cursor is hovering over it.")]
        [DefaultValue(typeof(Color), "Silver")]
        internal Color ColorNormalHover
        {
            set { colorNormalHover = value; }
        }
        #endregion

        #region Event handlers

        private void HandleMouseEnter(object sender, System.EventArgs e)
        {
            mouseEntered = true;
            // Entering while focused shows the focus-hover colour, otherwise the plain hover
            // colour.
            BackColor = hasFocus ? colorFocusHover : colorNormalHover;
        }

        private void HandleMouseLeave(object sender, System.EventArgs e)
        {
            mouseEntered = false;
            BackColor = hasFocus ? colorFocus : colorNormal;
        }

        private void HandleGotFocus(object sender, EventArgs e)
        {
            hasFocus = true;
            // Gaining focus keeps the hover variant if the pointer is already over the button.
            BackColor = mouseEntered ? colorFocusHover : colorFocus;
        }

        private void HandleLostFocus(object sender, EventArgs e)
        {
            hasFocus = false;
            BackColor = mouseEntered ? colorNormalHover : colorNormal;
        }
        #endregion

        /// <summary>
        /// Paints the whole face itself without calling the base painting, in the order fill,
        /// border, image, text, so each later item is drawn over the fill.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // draw fill and border
            if (hasFocus || mouseEntered)
            {
                // inset fill and border
                pevent.Graphics.FillRectangle(new SolidBrush(BackColor),
                                              new Rectangle(1, 1, Width - 2, Height - 2));
                // A zero-width pen draws a single-pixel outline on the outer edge, framing the
                // fill that was inset by one pixel.
                pevent.Graphics.DrawRectangle(new Pen(ForeColor, 0),
                                              new Rectangle(0, 0, Width - 1, Height - 1));
            }
            else
            {
                //non-focused fill
                pevent.Graphics.FillRectangle(new SolidBrush(BackColor),
                                              new Rectangle(0, 0, Width, Height));

                // An idle button gets an outline only when it has no visible text and no image, so
                // an empty button still shows its bounds.
                if (Text.Trim().Length <= 0 && Image == null)
                {
                    // border for an empty button
                    pevent.Graphics.DrawRectangle(new Pen(ForeColor, 0),
                                                  new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
            // draw image, if specified
            Brush brush;
            StringFormat drawFormat;
            Rectangle rectangle;
            if (Image != null)
            {
                // Reserve the image size plus margin; a 16x16 image reserves 20 by 20, later taken
                // out of the text box.
                imageReserveWidth = Image.Width + EdgeBuffer;
                imageReserveHeight = Image.Height + EdgeBuffer;
                int imageX = EdgeBuffer;
                int imageY = EdgeBuffer;
                // Example for a 100-pixel-wide button and a 16-pixel image: centre columns give
                // imageX = (100-16)/2 = 42, right columns 100-16-4 = 80, left columns 4; rows work
                // the same way with Height.
                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                        imageX = EdgeBuffer;
                        imageY = EdgeBuffer;
                        break;
                    case ContentAlignment.TopCenter:
                        imageX = (Width - Image.Width) / 2;
                        imageY = EdgeBuffer;
                        break;
                    case ContentAlignment.TopRight:
                        imageX = Width - Image.Width - EdgeBuffer;
                        imageY = EdgeBuffer;
                        break;
                    case ContentAlignment.MiddleLeft:
                        imageX = EdgeBuffer;
                        imageY = (Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.MiddleCenter:
                        imageX = (Width - Image.Width) / 2;
                        imageY = (Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.MiddleRight:
                        imageX = Width - Image.Width - EdgeBuffer;
                        imageY = (Height - Image.Height) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                        imageX = EdgeBuffer;
                        imageY = Height - Image.Height - EdgeBuffer;
                        break;
                    case ContentAlignment.BottomCenter:
                        imageX = (Width - Image.Width) / 2;
                        imageY = Height - Image.Height - EdgeBuffer;
                        break;
                    case ContentAlignment.BottomRight:
                        imageX = Width - Image.Width - EdgeBuffer;
                        imageY = Height - Image.Height - EdgeBuffer;
                        break;
                    // For any other ImageAlign value the alignment is set to MiddleLeft and the
                    // paint is run again with it.
                    default:
                        ImageAlign = ContentAlignment.MiddleLeft;
                        OnPaint(pevent);
                        break;
                }

                // don't draw outside the border
                if (imageX < EdgeBuffer) imageX = EdgeBuffer;
                // Both coordinates are held at EdgeBuffer or more, which matters when the image is
                // larger than the button and the centre or right/bottom formulas go negative.
                if (imageY < EdgeBuffer) imageY = EdgeBuffer;

                // draw the image
                if (Enabled)
                {
                    pevent.Graphics.DrawImage(Image, imageX, imageY, Image.Width, Image.Height);
                }
                else
                {
                    // The colour matrix sets every entry of its RGB block to one third, so each
                    // output channel is the mean of the source red, green and blue and the image
                    // comes out grey; alpha keeps the identity entry of a new ColorMatrix.
                    ImageAttributes imageAttributes = new ImageAttributes();
                    System.Drawing.Imaging.ColorMatrix imageConversionMatrix = new System.Drawing.Imaging.ColorMatrix();
                    imageConversionMatrix.Matrix00 = .33333334F;
                    imageConversionMatrix.Matrix01 = .33333334F;
                    imageConversionMatrix.Matrix02 = .33333334F;
                    imageConversionMatrix.Matrix10 = .33333334F;
                    imageConversionMatrix.Matrix11 = .33333334F;
                    imageConversionMatrix.Matrix12 = .33333334F;
                    imageConversionMatrix.Matrix20 = .33333334F;
                    imageConversionMatrix.Matrix21 = .33333334F;
                    imageConversionMatrix.Matrix22 = .33333334F;
                    imageAttributes.SetColorMatrix(imageConversionMatrix);

                    pevent.Graphics.DrawImage(Image, new Rectangle(imageX, imageY, Image.Width, Image.Height),
                                              0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }

            // draw text, if specified
            if (Text.Trim().Length <= 0) return;
            // Disabled text is drawn in SystemColors.ControlDark instead of ForeColor.
            brush = Enabled ? new SolidBrush(ForeColor) : new SolidBrush(SystemColors.ControlDark);
            // The shared GenericTypographic format is cloned so changing alignment does not alter
            // it; both alignments start centred and each case then sets the horizontal one.
            drawFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    drawFormat.Alignment = StringAlignment.Center;
                    // Top alignments centre the text in a box that excludes the reserved image
                    // height at the bottom; Height 40 with a 16-pixel image gives a box at y 4 of
                    // height 40-20-8 = 12.
                    rectangle = new Rectangle(EdgeBuffer, EdgeBuffer,
                                              Width - (2 * EdgeBuffer),
                                              Height - imageReserveHeight - (2 * EdgeBuffer));
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, drawFormat);
                    break;
                case ContentAlignment.MiddleLeft:
                    // MiddleLeft right-aligns the text in a box that ends imageReserveWidth short
                    // of the right side, so the text stops just before the space kept for an
                    // image.
                    drawFormat.Alignment = StringAlignment.Far;
                    rectangle = new Rectangle(EdgeBuffer, EdgeBuffer,
                                              Width - imageReserveWidth - (2 * EdgeBuffer),
                                              Height - (2 * EdgeBuffer));
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, drawFormat);
                    break;
                case ContentAlignment.MiddleCenter:
                    drawFormat.Alignment = StringAlignment.Center;
                    rectangle = new Rectangle(EdgeBuffer, EdgeBuffer,
                                              Width - (2 * EdgeBuffer),
                                              Height - (2 * EdgeBuffer));
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, drawFormat);
                    break;
                case ContentAlignment.MiddleRight:
                    drawFormat.Alignment = StringAlignment.Near;
                    // MiddleRight starts the box after the reserved width and left-aligns the
                    // text; Width 100 with a 16-pixel image gives a box at x 24 of width 100-20-8
                    // = 72.
                    rectangle = new Rectangle(imageReserveWidth + EdgeBuffer, EdgeBuffer,
                                              Width - imageReserveWidth - (2 * EdgeBuffer),
                                              Height - (2 * EdgeBuffer));
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, drawFormat);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    drawFormat.Alignment = StringAlignment.Center;
                    // Bottom alignments start the box below the reserved image height.
                    rectangle = new Rectangle(EdgeBuffer, imageReserveHeight + EdgeBuffer,
                                              Width - (2 * EdgeBuffer),
                                              Height - imageReserveHeight - (2 * EdgeBuffer));
                    pevent.Graphics.DrawString(Text, Font, brush, rectangle, drawFormat);
                    break;
                // For any other TextAlign value, MiddleRight is stored and the paint is run again.
                default:
                    TextAlign = ContentAlignment.MiddleRight;
                    OnPaint(pevent);
                    break;
            }
            brush.Dispose();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose; Button then releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
