/*
 * Turns a folder of captured JPEG screenshots into an AVI file, or into a zip of the images plus a
 * frame-rate note when no video codec can be opened. CaptureVideo sorts the folder's files, pads
 * the frame list to a multiple of the frame rate, gives the first image to AviManager to open a
 * stream, and then appends the rest one at a time. Every frame passes through
 * ResizeToAcceptedFormat, which replaces the shared bitmap field through SwapInResizedImage, and
 * can also pass through CreateGrayscaleImage. Both outcomes delete the picture folder afterwards,
 * and Type reports which output was produced.
 */
namespace ScreenRecording;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using AgentClient.CrossCutting.Logger;
using Zip;

public class VideoCreator
{
    /// <summary>
    /// Pause in milliseconds after each appended frame.
    /// </summary>
    private const int ThrottleDuration = 100;
    private readonly bool recordColor;
    private readonly string? picturePath;
    /// <summary>
    /// Frame currently being processed; ResizeToAcceptedFormat and SwapInResizedImage replace it
    /// and dispose the old instance.
    /// </summary>
    private Bitmap? bitmap;
    private string[]? imageNames;
    /// <summary>
    /// Ordered JPEG paths used for both the video frames and the zip entries; slots that are not
    /// filled stay null.
    /// </summary>
    private string[]? sortedNames;
    private List<string>? sortList;
    private readonly ImageSorter imageSorter = new ImageSorter();
    /// <summary>
    /// Scratch target for a resize; SwapInResizedImage disposes it after copying it into bitmap.
    /// </summary>
    private Bitmap? resizedImage;
    /// <summary>
    /// Set to Video once frames are written, or to Zip by CreateZip; it keeps its default value
    /// until then.
    /// </summary>
    private ScreenRecorderOutputType type;
    private VideoStream? aviStream;
    private AviManager? aviManager;
    /// <summary>
    /// Number of JPEG names placed in sortedNames so far during CaptureVideo.
    /// </summary>
    private int sortIndex;

    public string? VideoPath { get; private set; }

    public string? Videoname { get; private set; }

    public int Framerate { get; private set; }

    public ScreenRecorderOutputType Type => this.type;

    internal VideoCreator(RecordingConfiguration config, string videoname, string videoPath, string picturePath)
    {
        this.Videoname = videoname;
        this.picturePath = picturePath;
        this.VideoPath = videoPath;

        // Without a configuration the recording defaults to two frames per second in color.
        if (config != null)
        {
            this.Framerate = config.Framerate;
            this.recordColor = config.RecordColor;
        }
        else
        {
            this.Framerate = 2;
            this.recordColor = true;
        }
    }

    /// <summary>
    /// used for already existing pictures -> create video from picture folder.    
    /// </summary>
    /// <param name="videoName">The name of the Video</param>
    /// <param name="videoPath">Where the video should be saved</param>
    /// <param name="picturePath">Folder of pictures</param>
    /// <param name="framerate">The framerate of the video</param>
    /// <param name="recordColor">Whether the pictures are recorded in color</param>
    public VideoCreator(string videoName, string videoPath, string picturePath, int framerate, bool recordColor)
    {
        this.Videoname = videoName;
        this.picturePath = picturePath;
        this.VideoPath = videoPath;
        this.Framerate = framerate;
        this.recordColor = recordColor;
    }

    internal void CancelVideo()
    {
        // Discards the recording by removing the whole picture folder, so nothing can be produced
        // from it afterwards.
        if (Directory.Exists(picturePath))
        {
            Directory.Delete(picturePath, recursive: true);
        }
    }

    /// <summary>
    /// Making the video/zip out of the pictures
    /// </summary>
    public void CaptureVideo()
    {
        // A missing picture folder produces neither video nor zip; only the final GC.Collect runs.
        if (Directory.Exists(picturePath))
        {
            imageNames = Directory.GetFiles(picturePath);
            sortedNames = new string[imageNames.Length];
            sortList = new List<string>(imageNames);
            // The order comes from ImageSorter. sortedNames is sized for every file, so non-JPEG
            // files leave null slots at its end.
            sortList.Sort(imageSorter);

            this.sortIndex = 0;

            foreach (var filename in this.sortList)
            {
                // Any path that contains "jpg" anywhere counts as a frame.
                if (filename.Contains("jpg"))
                {
                    this.sortedNames.SetValue(filename, sortIndex);
                    this.sortIndex++;
                }
            }

            // Framerate must be nonzero or this modulo throws. The loop grows the array one slot
            // at a time, repeating whatever the last slot holds, until the length is a whole
            // multiple of the frame rate. For example, 7 names at 2 fps become 8, with the last
            // image shown twice.
            var remainder = this.sortedNames.Length % this.Framerate;

            while (remainder != 0)
            {
                // arr_neu muss jedesmal um ein grösser sein
                var sortedNamesOld = new string[this.sortedNames.Length + 1];

                this.sortedNames.CopyTo(sortedNamesOld, 0);
                sortedNamesOld.SetValue(this.sortedNames.GetValue(this.sortedNames.Length - 1), this.sortedNames.Length);
                this.sortedNames = new string[sortedNamesOld.Length];
                this.sortedNames = sortedNamesOld;

                remainder = this.sortedNames.Length % this.Framerate;
            }

            // At least one file must exist, otherwise indexing slot zero throws. This first frame
            // also fixes the size and format the stream is opened with.
            bitmap = ReadBitmapFromFile(sortedNames![0]);

            if (Directory.Exists(VideoPath))
            {
                // The output is VideoPath\Videoname.avi; the directory is created first when it is
                // missing.
                aviManager = new AviManager(VideoPath + "\\" + Videoname + ".avi", false);
            }
            else
            {
                Directory.CreateDirectory(VideoPath!);
                aviManager = new AviManager(VideoPath + "\\" + Videoname + ".avi", false);
            }

            this.ResizeToAcceptedFormat();

            if (!this.recordColor)
            {
                bitmap = CreateGrayscaleImage(bitmap!);
            }

            // The first frame is handed to the stream here, which is why the frame loop below
            // starts at index 1.
            aviStream = aviManager.AddVideoStream(true, this.Framerate, bitmap!);

            if (aviStream!.CodecFound)
            {
                type = ScreenRecorderOutputType.Video;

                bitmap!.Dispose();

                //Add the rest of the pictures
                for (var i = 1; i < sortedNames!.Length; i++)
                {
                    // Null slots, left by non-JPEG files in the folder, are skipped.
                    if (sortedNames[i] != null)
                    {
                        bitmap = ReadBitmapFromFile(sortedNames[i]);
                        this.ResizeToAcceptedFormat();
                        if (!this.recordColor)
                        {
                            bitmap = CreateGrayscaleImage(bitmap!);
                        }

                        // Each frame goes through the same resize and grayscale steps as the
                        // first, so its size and bit depth match what the stream was opened with.
                        aviStream.AddFrame(bitmap!);

                        bitmap!.Dispose();

                        Thread.Sleep(ThrottleDuration);
                    }
                }

                // The pictures are removed only after every frame has been written and the manager
                // is closed.
                aviManager.Close();

                //Delete old pictures
                Directory.Delete(picturePath!, recursive: true);
            }
            else
            {
                // Without a codec the images are packed into a zip instead; CreateZip also closes
                // aviManager.
                aviStream.WriteCompressed = false;
                this.CreateZip();
            }
        }

        // Runs even when no picture folder existed.
        GC.Collect();
    }

    private void ResizeToAcceptedFormat()
    {
        // Rescales the bitmap field to a fixed target height while keeping the aspect ratio, then
        // trims it to an even width and height. The checks run in sequence against the current
        // bitmap, so one image can pass through two steps. For example, 1366x768 becomes 1067x600
        // (600/768 = 0.78125, width truncated), and the even step then trims it to 1066x600.
        if (this.bitmap == null)
        {
            return;
        }

        //Downsize the pictures because of videocodec problems    
        if ((this.bitmap.Height == 720) && this.bitmap.Width == 1280)
        {
            var ratio = 600f / this.bitmap.Height;
            var newWidth = this.bitmap.Width * ratio;
            this.resizedImage = new Bitmap((int)newWidth, 600, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, (int)newWidth, 600));
            }

            this.SwapInResizedImage();
        }

        // 1024x768 becomes 960x720. 1360x768 becomes 1275x720, which the even step later trims to
        // 1274x720.
        if ((this.bitmap.Height == 768) && (this.bitmap.Width == 1360 || this.bitmap.Width == 1024))
        {
            var ratio = 720f / this.bitmap.Height;
            var newWidth = this.bitmap.Width * ratio;
            this.resizedImage = new Bitmap((int)newWidth, 720, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, (int)newWidth, 720));
            }

            this.SwapInResizedImage();
        }

        if ((this.bitmap.Height == 768) && (this.bitmap.Width == 1366 || this.bitmap.Width == 1242))
        {
            var ratio = 600f / this.bitmap.Height;
            var newWidth = this.bitmap.Width * ratio;
            this.resizedImage = new Bitmap((int)newWidth, 600, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, (int)newWidth, 600));
            }

            this.SwapInResizedImage();
        }

        // Other heights of 800, 768 and 864 go to 720; 1280x800 becomes 1152x720 with a ratio of
        // 0.9.
        if (this.bitmap.Height == 800 || this.bitmap.Height == 768 || this.bitmap.Height == 864)
        {
            var ratio = 720f / this.bitmap.Height;
            var newWidth = this.bitmap.Width * ratio;
            this.resizedImage = new Bitmap((int)newWidth, 720, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, (int)newWidth, 720));
            }

            this.SwapInResizedImage();
        }

        // Heights above 1080 are shrunk, while heights of 1024 and 960 are enlarged to 1080;
        // 1280x1024 becomes 1350x1080.
        if (this.bitmap.Height > 1080 || this.bitmap.Height == 1024 || this.bitmap.Height == 960)
        {
            var ratio = 1080f / this.bitmap.Height;
            var newWidth = this.bitmap.Width * ratio;
            this.resizedImage = new Bitmap((int)newWidth, 1080, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, (int)newWidth, 1080));
            }

            this.SwapInResizedImage();
        }

        // An odd dimension loses one pixel on that side.
        var checkHeight = this.bitmap.Height % 2;
        var checkWidth = this.bitmap.Width % 2;

        if (checkHeight != 0 || checkWidth != 0)
        {
            this.resizedImage = new Bitmap(this.bitmap, this.bitmap.Width - checkWidth, this.bitmap.Height - checkHeight);
            using (var graphics = Graphics.FromImage(this.resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(this.bitmap, new Rectangle(0, 0, this.bitmap.Width - checkWidth, this.bitmap.Height - checkHeight));
            }

            this.SwapInResizedImage();
        }
    }

    private void SwapInResizedImage()
    {
        // Replaces bitmap with a 24-bit RGB copy of resizedImage and disposes both the previous
        // bitmap and resizedImage, so after any resize the frame is always Format24bppRgb. Images
        // that match no rule keep the pixel format they were loaded with.
        var previous = this.bitmap;
        this.bitmap = this.resizedImage!.Clone(new Rectangle(0, 0, this.resizedImage.Width, this.resizedImage.Height), PixelFormat.Format24bppRgb);
        previous?.Dispose();
        this.resizedImage.Dispose();
    }

    /// <summary>
    /// If the codec is not found, we create a zip archiv.
    /// </summary>
    public void CreateZip()
    {
        // CaptureVideo must have filled sortedNames before this runs. Closing any open AVI manager
        // releases the .avi before the zip is built.
        if (this.aviManager != null)
        {
            this.aviManager.Close();
        }

        // Without an output path or name no zip is written, but the folder is still deleted and
        // Type still becomes Zip.
        if (VideoPath != null && Videoname != null)
        {
            var zipHelper = new ZipHelper(VideoPath + "\\" + Videoname + ".zip");

            // Add framerate txt.
            if (this.picturePath != null)
            {
                // framerate.txt is written into the picture folder so the zip carries the playback
                // rate: a header line followed by FPS=<rate>.
                var textWriter = new StreamWriter(this.picturePath + "\\framerate.txt");
                textWriter.WriteLine("VAR VALUE");
                textWriter.WriteLine("FPS=" + this.Framerate);
                textWriter.Close();
            }

            // Padded duplicates are added again; ZipHelper stores repeats under numbered names
            // such as shot(1).jpg.
            foreach (var filename in this.sortedNames!)
            {
                // Add files to .zip
                if (!string.IsNullOrEmpty(filename))
                {
                    zipHelper.AddEntry(filename);
                }
            }

            zipHelper.AddEntry(this.picturePath + "\\framerate.txt");
            zipHelper.StartZip(System.IO.Packaging.CompressionOption.Fast); // Write .zip
        }

        // A failed deletion is logged rather than thrown, so the zip result stands.
        try
        {
            // delete unneeded files
            if (!string.IsNullOrEmpty(this.picturePath))
            {
                Directory.Delete(this.picturePath, true);
            }
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex, null);
        }

        this.type = ScreenRecorderOutputType.Zip;
    }

    /// <summary>
    /// Reads the stream from a file
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <returns>A converted screenshot.</returns>
    private static Bitmap? ReadBitmapFromFile(string? filename)
    {
        // Returns null for a null or empty name, or for one that becomes empty after removing
        // every character from Path.GetInvalidPathChars. The file is read fully into memory, so
        // its handle is closed once the bytes are loaded, while the Bitmap keeps the memory
        // stream. Any failure is rethrown as a plain Exception whose message is the original's
        // full text, so callers lose the original exception type.
        Bitmap? screenshot;

        try
        {
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            var invalids = new string(Path.GetInvalidPathChars());

            for (var i = 0; i < invalids.Length; i++)
            {
                // Check each char.
                var checkChar = invalids[i];

                if (!string.IsNullOrEmpty(filename))
                {
                    filename = filename.Replace(checkChar.ToString(CultureInfo.InvariantCulture), string.Empty);
                }
            }

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            screenshot = new Bitmap(new MemoryStream(File.ReadAllBytes(filename)));
        }
        catch (Exception exception)
        {
            throw new Exception(exception.ToString());
        }

        return screenshot;
    }

    /// <summary>
    /// Returns a grayscale image of the Bitmap-object. Grayscale means, that the colors every pixel of
    /// the image will have the same red, green and blue values. These value will be the average of the
    /// old red, green, and blue values. RED_old + GREEN_old + BLUE_old / 3 = COLOR_new
    /// </summary>
    private static Bitmap? CreateGrayscaleImage(Bitmap bild)
    {
        // Changes the bitmap in place and returns the same instance. Each pixel gets the integer
        // average of its red, green and blue values; for example, 10, 20 and 31 give 61 / 3 = 20.
        // The three-argument FromArgb makes every pixel fully opaque. Calling GetPixel and
        // SetPixel per pixel makes the cost grow with width times height.
        if (bild == null)
        {
            return null;
        }

        for (var x = 0; x < bild.Width; x++)
        {
            for (var y = 0; y < bild.Height; y++)
            {
                var pixelColor = bild.GetPixel(x, y);
                int colorTotal = pixelColor.R + pixelColor.G + pixelColor.B;
                int average = colorTotal / 3;

                Color newColor = Color.FromArgb(average, average, average);
                bild.SetPixel(x, y, newColor);
            }
        }

        return bild;
    }
}
