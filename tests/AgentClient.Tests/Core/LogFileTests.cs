namespace AgentClient.Tests.Core
{
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using AgentClient.Core;
    using AgentClient.CrossCutting.Logger;
    using ScreenRecording.Zip;
    using Xunit;

    /// <summary>Ctrl+Shift+Alt+L saves the log with Logger.WriteOnDisk, after the resource monitor has added its figures.</summary>
    public class LogFileTests
    {
        [Fact]
        public void SavedLogIsWrittenWithTheResourceFigures()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".log");
            try
            {
                using (new ResourcesMonitor())
                {
                    Logger.WriteOnDisk(path);
                }

                string[] lines = File.ReadAllLines(path);
                Assert.StartsWith("Encryption id:", lines[0]);
                Assert.True(lines.Length > 1, "no entries");
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Ctrl+Alt+S zips the log files with ZipHelper, as a recording falls back to a zip of its frames.</summary>
        [Fact]
        public void AFileAddedTwiceIsZippedTwice()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var frame = Path.Combine(folder, "frame.png");
            File.WriteAllText(frame, "frame");
            var zipHelper = new ZipHelper(Path.Combine(folder, "video.zip"));

            // A recording that falls back to a zip is padded with copies of its last frame.
            zipHelper.AddEntry(frame);
            zipHelper.AddEntry(frame);
            zipHelper.StartZip();

            using (var archive = new ZipArchive(File.OpenRead(Path.Combine(folder, "video.zip"))))
            {
                Assert.Equal(2, archive.Entries.Count(entry => entry.Name.StartsWith("frame")));
            }
        }
    }
}
