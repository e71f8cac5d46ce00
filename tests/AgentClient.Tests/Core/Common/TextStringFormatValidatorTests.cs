namespace AgentClient.Tests.Core.Common
{
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using Xunit;

    public class TextStringFormatValidatorTests
    {
        [Theory]
        [InlineData(TextStringFormat.DateUs, "2024-02-29", true)]
        [InlineData(TextStringFormat.DateUs, "29.02.2024", false)]
        [InlineData(TextStringFormat.EMail, "agent@example.org", true)]
        [InlineData(TextStringFormat.EMail, "agent.example.org", false)]
        public void FieldFormatsCheckTheirValues(TextStringFormat format, string value, bool valid)
        {
            Assert.Equal(valid, TextStringFormatValidator.Create(format).CheckValue(value));
        }
    }
}
