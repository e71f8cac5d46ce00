namespace AgentClient.Tests.Core.Acd
{
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Ums.UmsChannels;
    using Xunit;

    public class GroupConfigTests
    {
        [Fact]
        public void GroupConfigOpensTheMessagingChannelsItsBitMaskNames()
        {
            char[] s = PowerMessage.S;
            // Response code, group id, time, call reasons, quick dials, name, then the UMS
            // permissions: during a call, and the bit mask 6 (fax and SMS without a call).
            string data = "0" + s[1] + "7" + s[1] + "2024-05-06 10:00:00" + s[1] + s[1] + s[1] + "Sales" + s[1] + "1" + s[2] + "6";

            var permissions = new GroupConfig(new PowerHeader(PowerMessageId.AcdGroupConfigDataResponse), data).AcdUmsPermissions;

            Assert.True(permissions.DuringCallAllowed);
            Assert.True(permissions.WithoutCallAllowed);
            Assert.True(permissions.IsChannelWithoutCallAllowed(UmsChannelKind.Fax));
            Assert.True(permissions.IsChannelWithoutCallAllowed(UmsChannelKind.Sms));
            Assert.False(permissions.IsChannelWithoutCallAllowed(UmsChannelKind.Email));
        }
    }
}
