/*
 * Bundles everything a handler needs to draw a button itself. That means the Graphics surface and
 * clip rectangle, the text, font and fore colour, an optional image with its alignment and scaling
 * flag, and the focus and enabled states. All ten values are fixed at construction.
 */
using System;
using System.Drawing;

namespace AgentClient.Core.CustomEventArgs
{
    public class PaintButtonEventArgs : EventArgs
    {
        private readonly Graphics graphics;
        /// <summary>
        /// Rectangle is a struct, so the clip area is copied here; later changes to the caller's
        /// rectangle do not affect it.
        /// </summary>
        private readonly Rectangle clipRectangle;
        private readonly string text;
        private readonly Font font;
        /// <summary>
        /// Color and ContentAlignment are value types copied in, while Font, Image and Graphics are
        /// references shared with the caller, so disposing them elsewhere affects what handlers can
        /// draw.
        /// </summary>
        private readonly Color foreColor;
        private readonly Image buttonImage;
        private readonly ContentAlignment imageAlign;
        private readonly bool scaleImage;
        private readonly bool focused;
        private readonly bool enabled;

        /// <summary>
        /// Arguments follow the field order; scaleImage, focused and enabled are all bool, so
        /// swapping any two compiles silently.
        /// </summary>
        public PaintButtonEventArgs(Graphics graphics, Rectangle clipRectangle, string text, Font font,
            Color foreColor, Image buttonImage, ContentAlignment imageAlign, bool scaleImage,
            bool focused, bool enabled)
        {
            this.graphics = graphics;
            this.clipRectangle = clipRectangle;
            this.text = text;
            this.font = font;
            this.foreColor = foreColor;
            this.buttonImage = buttonImage;
            this.imageAlign = imageAlign;
            this.scaleImage = scaleImage;
            this.focused = focused;
            this.enabled = enabled;
        }

        public Graphics Graphics
        {
            get {
                return graphics;
            }
        }

        public Rectangle ClipRectangle
        {
            get {
                return clipRectangle;
            }
        }

        public string Text
        {
            get {
                return text;
            }
        }

        public Font Font
        {
            get {
                return font;
            }
        }

        public Color ForeColor
        {
            get {
                return foreColor;
            }
        }

        public Image ButtonImage
        {
            get {
                return buttonImage;
            }
        }

        public ContentAlignment ImageAlign
        {
            get {
                return imageAlign;
            }
        }

        public bool ScaleImage
        {
            get {
                return scaleImage;
            }
        }

        public bool Focused
        {
            get {
                return focused;
            }
        }

        public bool Enabled
        {
            get {
                return enabled;
            }
        }
    }
}
