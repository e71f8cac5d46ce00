namespace AgentClient.Tests.Core.TextModules
{
    using AgentClient.Core.Dialer.ToGo;
    using Xunit;

    public class PlaceholderTests
    {
        [Theory]
        [InlineData("Dear [{IF}f=f;Madam;Sir], hello", "Dear Madam, hello")]
        [InlineData("Dear [{IF}f=m;Madam;Sir]", "Dear Sir")]
        [InlineData("Dear [{IF}f=f;Madam;Sir] and [{IF}f=m;Madam;Sir]", "Dear Madam and Sir")]
        [InlineData("[{IF}novalue;a;b]", "[{IF}novalue;a;b]")]
        public void ConditionPlaceholderTakesTheBranchOfItsComparison(string text, string expected)
        {
            Assert.Equal(expected, DialerPlaceHolderSubstitution.ReplaceConditionPlaceHolder(text));
        }
    }
}
