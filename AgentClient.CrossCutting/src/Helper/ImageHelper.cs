namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public static class ImageHelper
    {
        public static Image ResizeImage(Image image, int width, int height)
        {
            var result = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, width, height);
            }

            return result;
        }

        /// <summary>
        /// Places second to the right of first, both vertically centred.
        /// </summary>
        public static Image MergeTwoImages(Image first, Image second)
        {
            var height = Math.Max(first.Height, second.Height);
            var result = new Bitmap(first.Width + second.Width, height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.DrawImage(first, 0, (height - first.Height) / 2, first.Width, first.Height);
                graphics.DrawImage(second, first.Width, (height - second.Height) / 2, second.Width, second.Height);
            }

            return result;
        }
    }
}
