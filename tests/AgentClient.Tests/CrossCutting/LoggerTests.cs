namespace AgentClient.Tests.CrossCutting
{
    using System;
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

        [Fact]
        public void LastRowAskedForIsTheNewestEntry()
        {
            string[] entries;
            string rows;
            do
            {
                Logger.Warn("line {0} opened", 4);
                entries = Logger.GetLogReportsArray();
                rows = Logger.GetLastLogFileRows(1);
            }
            // Once more if another thread logged in between.
            while (Logger.GetLogReportsArray().Length != entries.Length);

            Assert.Equal(Environment.NewLine + entries[entries.Length - 1] + Environment.NewLine, rows);
        }
    }
}
