/*
 * Parses an inbound call message into a Call that allows drop, digit gathering, tone generation,
 * hold, unhold, redirect, conference setup and transfer setup; answering and dialing are not in
 * its feature set.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdInboundCall)]
    public class InboundCall : Call
    {
        public InboundCall(PowerHeader header, string data) : base(header, data,
            LINECALLFEATURE.DROP | LINECALLFEATURE.GATHERDIGITS | LINECALLFEATURE.GENERATETONE | LINECALLFEATURE.HOLD |
            LINECALLFEATURE.REDIRECT | LINECALLFEATURE.SETUPCONF | LINECALLFEATURE.SETUPTRANSFER | LINECALLFEATURE.UNHOLD)
        {
        }

        public override string ToString()
        {
            return "InboundCall " + base.ToString();
        }
    }
}
