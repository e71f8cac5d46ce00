namespace AgentClient.Tests.CrossCutting
{
    using AgentClient.CrossCutting.Logger;
    using Xunit;

    public class LoggerTests
    {
        [Fact]
        public void EntryWhoseFormatDoesNotMatchItsArgumentsIsStillLogged()
        {
            Logger.Debug("agent {0} in group {1", 4711);

            Assert.Contains(Logger.GetLogReportsArray(false), entry => entry.Contains("agent {0} in group {1") && entry.Contains("4711"));
        }

        [Fact]
        public void WarningCarriesItsLogfileCode()
        {
            Logger.Warn("line {0} closed", 3);

            Assert.Contains(Logger.GetLogReportsArray(false), entry => entry.EndsWith("[Warn] #" + LogfileCodes.Warnings + " line 3 closed"));
        }
    }
}
