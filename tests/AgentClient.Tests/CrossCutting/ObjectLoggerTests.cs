namespace AgentClient.Tests.CrossCutting
{
    using System.Collections.Generic;
    using AgentClient.CrossCutting.Logger;
    using Xunit;

    public class ObjectLoggerTests
    {
        [Fact]
        public void MarkedFieldsAreLeftOutOrShownItemByItem()
        {
            var text = ObjectLogger.ObjectToString(new Controller());

            Assert.DoesNotContain("secret", text);
            Assert.Contains("groups=[", text);
            Assert.Contains("Group { id=7; }", text);
            Assert.Contains("plain=System.Collections.Generic.List", text);
        }

        private class Group
        {
            private readonly int id = 7;
        }

        private class Controller
        {
            [SurpressFieldLog]
            private readonly string password = "secret";

            [ExtendFieldLog]
            private readonly List<Group> groups = new List<Group> { new Group() };

            private readonly List<Group> plain = new List<Group>();
        }
    }
}
