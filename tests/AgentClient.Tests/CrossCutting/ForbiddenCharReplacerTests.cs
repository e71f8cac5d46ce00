namespace AgentClient.Tests.CrossCutting
{
    using AgentClient.CrossCutting.Helper;
    using Xunit;

    public class ForbiddenCharReplacerTests
    {
        [Fact]
        public void KeepsOnlyTheAllowedRanges()
        {
            var replacer = new ForbiddenCharReplacer();
            replacer.Allow09();
            replacer.AllowAzUppercase();

            Assert.Equal("AB12", replacer.DeleteForbiddenChars("A-b B;1ä2 "));
        }
    }
}
