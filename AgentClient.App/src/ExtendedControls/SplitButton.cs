/*
 * Extends a button with a small arrow at its right edge that opens the attached ContextMenuStrip
 * when pressed there. On creation it builds a default ImageList holding an arrow bitmap and an
 * empty bitmap sized to the button, and picks one by ShowSplitButton. OnPaint draws the chosen
 * bitmap over the normal button face, and OnMouseDown tests the pointer against a rectangle
 * derived from the arrow bitmap's size to decide whether to open the menu. splitImageList and
 * splitImageKey carry the choice between these steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    internal class SplitButton : Button
    {
        private IContainer components = null;
        private bool showSplitButton;
        private string normalImageKey;
        private string simpleImageKey;
        private ImageList defaultSplitImageList;
        private ImageList splitImageList;
        private string splitImageKey;

        public SplitButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only and read only in OnCreateControl, so it must be set before the control is
        /// created to choose the arrow image.
        /// </summary>
        internal bool ShowSplitButton
        {
            set { showSplitButton = value; }
        }

        protected override void OnCreateControl()
        {
            // Images are built before a key is chosen, since SetSplitImageByKey ignores keys that
            // are not in the list.
            InitDefaultSplitImages();
            if (splitImageList == null)
            {
                splitImageList = defaultSplitImageList;
            }
            SetSplitImageByKey(showSplitButton ? normalImageKey : simpleImageKey);
            base.OnCreateControl();
        }

        /// <summary>
        /// Fills defaultSplitImageList once; a later call returns early unless refresh is true, in
        /// which case the existing images are cleared and redrawn for the current Height and
        /// ForeColor.
        /// </summary>
        private void InitDefaultSplitImages(bool refresh = false)
        {
            if (String.IsNullOrEmpty(normalImageKey))
            {
                normalImageKey = "Normal";
            }

            if (String.IsNullOrEmpty(simpleImageKey))
            {
                simpleImageKey = "Simple";
            }

            if (defaultSplitImageList == null)
            {
                defaultSplitImageList = new ImageList();
            }
            else
            {
                if (defaultSplitImageList.Images.Count > 0 && !refresh)
                {
                    return;
                }
            }
            if (defaultSplitImageList.Images.Count > 0)
            {
                defaultSplitImageList.Images.Clear();
            }

            try
            {
                int toolbarHeight = Height;
                // Bitmaps are 18 pixels wide and 8 pixels shorter than the button; a height that
                // ImageList or Bitmap rejects throws here and is logged below, leaving the list
                // empty.
                toolbarHeight -= 8;
                defaultSplitImageList.ImageSize = new Size(18, toolbarHeight);

                int x = 9;
                // x is 9 plus its parity, so 10; for a 30-pixel button the height is 22, y is 11
                // and the triangle points are (8,10), (13,10) and (10,13), a small downward arrow.
                x += (x % 2);
                int y = toolbarHeight / 2;

                var pen = new Pen(ForeColor, 1f);
                var br = new SolidBrush(ForeColor);

                var n = new Bitmap(18, toolbarHeight);
                var g = Graphics.FromImage(n);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.FillPolygon(br, new Point[] { new Point(x - 2, y - 1), new Point(x + 3, y - 1), new Point(x, y + 2) });
                g.Dispose();

                // The second bitmap is left undrawn and serves as the image with no arrow.
                var s = new Bitmap(18, toolbarHeight);
                g = Graphics.FromImage(s);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.Dispose();

                pen.Dispose();
                br.Dispose();

                defaultSplitImageList.Images.Add(normalImageKey, n);
                defaultSplitImageList.Images.Add(simpleImageKey, s);
            }
            catch (Exception ex)
            {
                CrossCutting.Logger.Logger.ErrorException("Silently caught exception inside SplitButton.", ex);
            }
        }

        /// <summary>
        /// A press inside the arrow area of an enabled button with a non-empty ContextMenuStrip
        /// opens that menu below the button's bottom-left corner; base handling runs in every case.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // process split PopUp menu
            if (IsMouseInSplit())
            {
                if (Enabled)
                {
                    if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0)
                    {
                        ContextMenuStrip.Show(this, new Point(0, Height));
                    }
                }
            }
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// Null when no key was chosen or the key is not in the list, and OnPaint then draws only
        /// the plain button.
        /// </summary>
        private Image SplitImage
        {
            get
            {
                if (splitImageKey != null && splitImageList != null && splitImageList.Images.ContainsKey(splitImageKey))
                {
                    return splitImageList.Images[splitImageKey];
                }
                return null;
            }
        }

        private void SetSplitImageByKey(string imageKey)
        {
            if (imageKey != null && splitImageList != null && splitImageList.Images.ContainsKey(imageKey))
            {
                splitImageKey = imageKey;
            }
        }

        // Draw the SplitButton
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Draw base button and attributes
            try
            {
                base.OnPaint(pevent);

                Image img = SplitImage;
                if (img == null)
                {
                    return;
                }

                // The image is placed against the right edge inside Padding.Right and centred
                // vertically.
                Point p = new Point(ClientRectangle.Width - img.Width - Padding.Right, (ClientRectangle.Height - img.Height) / 2);
                pevent.Graphics.DrawImage(img, p);
            }
            catch (Exception ex)
            {
                CrossCutting.Logger.Logger.ErrorException(ex, null);
            }
        }

        private bool IsMouseInSplit()
        {
            return IsPointInSplit(PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// The hit area always comes from the Normal image's size, whichever image is shown.
        /// </summary>
        private bool IsPointInSplit(Point pt)
        {
            return GetImageRect(normalImageKey).Contains(pt);
        }

        /// <summary>
        /// Builds a box one pixel wider and taller than the image at the right edge, stretches it
        /// to full button height and shifts it up and left by one. Width 80, Height 30, image
        /// 18x22: w 19, h 23, x 61, y 3 plus 1 for the odd remainder = 4; then h becomes 30, x 60,
        /// y 3.
        /// </summary>
        private Rectangle GetImageRect(string imageKey)
        {
            Image img = GetImageByKey(imageKey);
            if (img == null)
            {
                return Rectangle.Empty;
            }

            int w = img.Width + 1;
            int h = img.Height + 1;
            if (w > Width)
            {
                w = Width;
            }
            if (h > Width)
            {
                h = Width;
            }

            int x = Width - w;
            int y = (Height - h) / 2;
            if ((Height - h) % 2 > 0)
            {
                y++;
            }
            if (h < Height)
            {
                h = Height;
            }
            if (x > 0)
            {
                x--;
            }
            if (y > 0)
            {
                y--;
            }

            return new Rectangle(x, y, w, h);
        }

        private Image GetImageByKey(string imageKey)
        {
            if (splitImageList != null && splitImageList.Images.ContainsKey(imageKey))
            {
                return splitImageList.Images[imageKey];
            }
            return null;
        }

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
