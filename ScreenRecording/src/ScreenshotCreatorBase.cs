using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ScreenRecording
{
    /// <summary>
    /// Takes the screenshots: the selected region (else all screens or the primary one) with the
    /// windows the application list hides blacked out, the taskbar pixelated while hidden programs
    /// run, and the mouse and its track drawn in.
    /// </summary>
    public abstract class ScreenshotCreatorBase
    {
        internal static readonly Encoder Encoder = Encoder.Quality;

        private const int PixelBlockSize = 12;

        private readonly string picturePath;
        private readonly Rectangle regionSelection;
        private readonly MouseHooks mouseHooks;
        private readonly RunningWindowsAndProcesses windowsAndProcesses;
        private int bitmapNumber;

        internal ScreenshotCreatorBase(string picturePath, Rectangle regionSelection, MouseHooks mouseHooks, RunningWindowsAndProcesses windowsAndProcesses)
        {
            this.picturePath = picturePath;
            this.regionSelection = regionSelection;
            this.mouseHooks = mouseHooks;
            this.windowsAndProcesses = windowsAndProcesses;
            this.JgpEncoder = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
        }

        internal ScreenshotCreatorBase(RunningWindowsAndProcesses windowsAndProcesses)
            : this(null, Rectangle.Empty, null, windowsAndProcesses)
        {
        }

        protected abstract long Imagequality { get; }

        protected abstract bool AllScreens { get; }

        protected abstract bool RecordMouse { get; }

        protected abstract bool RecordMousetrack { get; }

        protected abstract bool PixelateTaskbarActive { get; }

        protected abstract ApplicationList ApplicationList { get; }

        protected abstract Color MousetrackColor { get; }

        protected abstract float MousetrackThickness { get; }

        internal ImageCodecInfo JgpEncoder { get; }

        /// <summary>
        /// The last frame saved, written again while a window is dragged.
        /// </summary>
        internal Image BackupImage { get; private set; }

        /// <summary>
        /// Number of the next frame file (1.jpg, 2.jpg, ...).
        /// </summary>
        internal int BitmapNumber
        {
            get { return this.bitmapNumber; }
            set { this.bitmapNumber = value; }
        }

        /// <summary>
        /// Thread-pool callback: scans the windows, then saves the next numbered frame.
        /// </summary>
        internal void DoScreenshotAndSaveImage(object state)
        {
            this.windowsAndProcesses.CheckRunningWindowsClick();
            var number = Interlocked.Increment(ref this.bitmapNumber) - 1;
            var image = this.Capture();
            Directory.CreateDirectory(this.picturePath);
            image.Save(this.picturePath + "\\" + number + ".jpg", this.JgpEncoder, this.QualityParameters());
            this.BackupImage = image;
        }

        /// <summary>
        /// Saves one screenshot showing only this client's windows.
        /// </summary>
        public void CaptureApplication(string file)
        {
            this.windowsAndProcesses.GetRunningClientSupportHandles();
            using (var image = this.Capture())
            {
                image.Save(file, this.JgpEncoder, this.QualityParameters());
            }
        }

        private EncoderParameters QualityParameters()
        {
            var parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder, this.Imagequality);
            return parameters;
        }

        private Bitmap Capture()
        {
            var bounds = this.regionSelection.Width > 0 && this.regionSelection.Height > 0
                ? this.regionSelection
                : this.AllScreens ? SystemInformation.VirtualScreen : Screen.PrimaryScreen.Bounds;

            using (var screen = new Bitmap(bounds.Width, bounds.Height))
            {
                using (var graphics = Graphics.FromImage(screen))
                {
                    graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }

                var result = (Bitmap)screen.Clone();
                using (var graphics = Graphics.FromImage(result))
                {
                    // From here on drawing takes screen coordinates.
                    graphics.TranslateTransform(-bounds.X, -bounds.Y);
                    HideBlockedWindows(graphics, screen, bounds);

                    if (this.PixelateTaskbarActive && RunningWindowsAndProcesses.RunningBlockedPrograms)
                    {
                        foreach (var taskbar in TaskbarButtons.Rectangles)
                        {
                            Pixelate(graphics, screen, bounds, taskbar);
                        }
                    }

                    var track = this.mouseHooks?.Mausspur.ToArray();
                    if (this.RecordMousetrack && track != null && track.Length > 1)
                    {
                        using (var pen = new Pen(this.MousetrackColor, this.MousetrackThickness))
                        {
                            graphics.DrawLines(pen, track);
                        }
                    }

                    if (this.RecordMouse)
                    {
                        Cursors.Default.Draw(graphics, new Rectangle(Cursor.Position, Cursors.Default.Size));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Walks the windows from the bottom of the z-order up: a blocked window is painted black,
        /// any other is drawn again from the capture, so it covers what lies below it.
        /// </summary>
        private static void HideBlockedWindows(Graphics graphics, Bitmap screen, Rectangle bounds)
        {
            var blocked = RunningWindowsAndProcesses.HandlesToBlockedImages.ToArray();
            if (blocked.Length == 0)
            {
                return;
            }

            foreach (var handle in RunningWindowsAndProcesses.HandlesToImages.ToArray().Reverse())
            {
                var window = TaskbarButtons.GetBounds(handle);
                if (blocked.Contains(handle))
                {
                    graphics.FillRectangle(Brushes.Black, window);
                }
                else
                {
                    graphics.DrawImage(screen, window, ToCapture(window, bounds), GraphicsUnit.Pixel);
                }
            }
        }

        private static void Pixelate(Graphics graphics, Bitmap screen, Rectangle bounds, Rectangle area)
        {
            var small = new Size(Math.Max(1, area.Width / PixelBlockSize), Math.Max(1, area.Height / PixelBlockSize));
            using (var reduced = new Bitmap(small.Width, small.Height))
            {
                using (var reducing = Graphics.FromImage(reduced))
                {
                    reducing.DrawImage(screen, new Rectangle(Point.Empty, small), ToCapture(area, bounds), GraphicsUnit.Pixel);
                }

                var mode = graphics.InterpolationMode;
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.DrawImage(reduced, area);
                graphics.InterpolationMode = mode;
            }
        }

        private static Rectangle ToCapture(Rectangle screenArea, Rectangle bounds)
        {
            return new Rectangle(screenArea.X - bounds.X, screenArea.Y - bounds.Y, screenArea.Width, screenArea.Height);
        }
    }
}
