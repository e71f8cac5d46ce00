namespace AgentClient.Tests.Core.Telephony
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.TapiController;
    using Xunit;

    /// <summary>The TAPI controller's agent, as it answers the agent server's call commands.</summary>
    public class ControllerAgentTests
    {
        [Fact]
        public void TransferToALineItDoesNotKnowEndsTheCallTheServerWasToldOf()
        {
            // Not connected, the agent keeps what it sends; it knows no call and no line yet.
            var agent = new ControllerAgent(0, 0);
            var router = (PowerMessageRouter)typeof(Agent).GetField("messageRouter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(agent);

            // Call 7 (node 1, pid 2, FSM 3) is to go from call 55 to line 66.
            var data = string.Join(PowerMessage.S[1].ToString(), "0", "7", "1", "2", "3", "55", "66");
            router.HandleMessage(new TransferToLine(new PowerHeader(PowerMessageId.TapiCtrlTransitTransferToLine), data));

            var sent = (Queue<OutgoingMessage>)typeof(Agent).GetField("messageCache", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(agent);
            Assert.Equal(7, sent.OfType<ConNewCall>().Single().TransitInfo.CallId);
            Assert.Equal(7, sent.OfType<CallDisconnect>().Single().TransitInfo.CallId);
        }
    }
}
