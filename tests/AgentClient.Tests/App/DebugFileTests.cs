namespace AgentClient.Tests.App
{
    using System;
    using System.IO;
    using AgentClient.App;
    using Xunit;

    /// <summary>Starting the client with "-d file" writes its log into that file.</summary>
    public class DebugFileTests
    {
        [Fact]
        public void DebugFileGivenAtStartGetsTheLog()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

            AgentClientContext.CreateAgentClientApplicationInfo("Test", new Version(1, 0), StartUpInfoHelper.GetStartUpInfo(new[] { "-d", file }));

            // The log file starts with its key line, then the entries logged so far.
            Assert.StartsWith("Encryption id:", File.ReadAllText(file));
        }
    }
}
