namespace AgentClient.Tests.CrossCutting
{
    using AgentClient.CrossCutting.Helper;
    using Xunit;

    public class RegistryHelperTests
    {
        [Fact]
        public void SavedValuesLoadBackAsTheirType()
        {
            RegistryHelper.SaveRegistryValue("TestRtpStartPort", 5062, true);
            RegistryHelper.SaveRegistryValue("TestSipOverTcp", true, true);

            Assert.Equal(5062, RegistryHelper.LoadRegistryValue("TestRtpStartPort", 0, true));
            Assert.True(RegistryHelper.LoadRegistryValue("TestSipOverTcp", false, true));
        }

        [Fact]
        public void MissingOrUnconvertibleValueGivesTheDefault()
        {
            RegistryHelper.SaveRegistryValue("TestNotANumber", "Auto", true);

            Assert.Equal(180, RegistryHelper.LoadRegistryValue("TestNeverWritten", 180, true));
            Assert.Equal(100, RegistryHelper.LoadRegistryValue("TestNotANumber", 100, true));
        }
    }
}
