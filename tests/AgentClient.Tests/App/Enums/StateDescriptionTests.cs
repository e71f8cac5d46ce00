namespace AgentClient.Tests.App.Enums
{
    using AgentClient.App;
    using AgentClient.App.Controls;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.ExtendedStates;
    using AgentClient.Core.Dialer.AgentStates;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using Xunit;

    public class StateDescriptionTests
    {
        private static string Describe(int code)
        {
            var state = new AcdSimplifiedAgentState(ExtendedStateFactory.Create(code), UmsStateValues.Idle, 0, UserType.Agent);
            return AcdAgentStateView.GetExtendedDescription(state, false);
        }

        [Fact]
        public void ServerStateCodesGetTheirTexts()
        {
            Assert.Equal(Captions.Abgemeldet, Describe(0));
            Assert.Equal(Captions.Keine_Antwort, Describe(40));
            Assert.Equal(Captions.BUSY_EXTERNAL, Describe(81));
            Assert.Equal(Captions.Codierung + " / " + Captions.Nachbearbeitung, Describe(25));
        }

        [Fact]
        public void DialerRingingIsDescribed()
        {
            var state = new ChangeState(AgentStateValue.Ringing, ToGoState.Void, 0, 0, 0, 0);
            Assert.Equal(Captions.Klingelt, DialerAgentStateView.GetAgentStateDescription(state, null));
        }
    }
}
