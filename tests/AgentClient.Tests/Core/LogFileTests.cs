namespace AgentClient.Tests.Core
{
    using System.IO;
    using AgentClient.Core;
    using AgentClient.CrossCutting.Logger;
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
    }
}
