namespace AgentClient.Tests.CrossCutting
{
    using AgentClient.CrossCutting.SoftphoneInterface;
    using Xunit;

    public class SipUriParserTests
    {
        [Fact]
        public void SplitsUserHostAndPort()
        {
            var parser = new SipUriParser("4711@pbx.local:5060");

            Assert.Equal("4711", parser.User);
            Assert.Equal("pbx.local", parser.Host);
            Assert.Equal(5060, parser.Port);
        }

        [Fact]
        public void WithoutHostOrNumericPortLeavesHostEmptyAndPortZero()
        {
            Assert.Equal(string.Empty, new SipUriParser("4711").Host);
            Assert.Equal(0, new SipUriParser("4711@pbx.local:sip").Port);
        }
    }
}
