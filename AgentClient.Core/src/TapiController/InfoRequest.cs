/*
 * Builds a request for a call's transit information and parses the reply to it. The request is the
 * agent id, the S[1] separator and the TAPI call id. The response carries the call id followed by
 * the call's transit id, node and pid.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    public class InfoRequest : OutgoingMessage
    {
        /// <summary>
        /// Called on every read of Data, so the agent id current at send time is used rather than
        /// the one at construction.
        /// </summary>
        private readonly GetId getAgentId;
        private readonly int tapiCallId;

        internal InfoRequest(GetId getAgentId, int tapiCallId) : base(PowerMessageId.ControllerTransitInfoRequest)
        {
            this.getAgentId = getAgentId;
            this.tapiCallId = tapiCallId;
        }

        public override string Data
        {
            get
            {
                // The agent id is formatted with "d" and put before the call id, for example
                // "<agentId>" + S[1] + "42" for call 42.
                return String.Concat(getAgentId().ToString("d"), S[1], tapiCallId);
            }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.ControllerTransitInfoResponse)]
    public class InfoResponse : PowerMessage, ITransitInfo
    {
        private readonly TransitInfo transitInfo;
        private readonly int tapiCallId;

        public InfoResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems items = new DataItems(data);
            // Item 0 echoes the TAPI call id, so the reply can be matched to the request with the
            // same id.
            tapiCallId = items[0].GetInt();
            // The three-value constructor leaves Fsm at 0, because this reply carries no FSM
            // value.
            transitInfo = new TransitInfo(items[1].GetInt(), items[2].GetInt(), items[3].GetInt());
        }

        public int TapiCallId
        {
            get { return tapiCallId; }
        }

        public TransitInfo TransitInfo
        {
            get { return transitInfo; }
        }
    }
}
