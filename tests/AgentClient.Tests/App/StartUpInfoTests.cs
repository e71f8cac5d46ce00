namespace AgentClient.Tests.App
{
    using AgentClient.App;
    using AgentClient.Core;
    using Xunit;

    public class StartUpInfoTests
    {
        [Fact]
        public void ArgumentsGiveLoginAndClickToDial()
        {
            var info = StartUpInfoHelper.GetStartUpInfo(new[] { "-l", "alice", "-w", "alice1", "-c", "7", "tel:+49301234" });

            Assert.Equal("alice", info.LoginInfo.UserName);
            Assert.Equal("alice1", info.LoginInfo.Password);
            Assert.Equal(7, info.LoginInfo.ConfigId);
            Assert.True(info.HasProtocolData);
            Assert.Equal(PipeSimpleMessage.MessageType.makeCall, info.ProtocolMessage.Type);
            Assert.Equal("1;tel:+49301234", info.ProtocolMessage.GetMessage());
        }

        [Fact]
        public void NonNumericConfigIdDropsAllArguments()
        {
            var info = StartUpInfoHelper.GetStartUpInfo(new[] { "-l", "alice", "-c", "x" });

            Assert.False(info.HasLoginInfo);
            Assert.False(info.HasProtocolData);
        }
    }
}
