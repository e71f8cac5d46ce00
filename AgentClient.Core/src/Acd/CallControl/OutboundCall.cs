/*
 * Parses an outbound call message into a Call whose feature set adds answer, dial, blind transfer,
 * call completion and transfer completion to the hold, redirect, conference, transfer, digit and
 * tone features, and unlike InboundCall leaves out drop.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdOutboundCall)]
    public class OutboundCall : Call
    {
        public OutboundCall(PowerHeader header, string data) : base(header, data,
            LINECALLFEATURE.ANSWER | LINECALLFEATURE.BLINDTRANSFER | LINECALLFEATURE.COMPLETECALL |
            LINECALLFEATURE.COMPLETETRANSF | LINECALLFEATURE.DIAL | LINECALLFEATURE.GATHERDIGITS |
            LINECALLFEATURE.GENERATETONE | LINECALLFEATURE.HOLD | LINECALLFEATURE.REDIRECT | LINECALLFEATURE.SETUPCONF |
            LINECALLFEATURE.SETUPTRANSFER | LINECALLFEATURE.UNHOLD)
        {
        }

        public override string ToString()
        {
            return "OutboundCall " + base.ToString();
        }
    }
}
