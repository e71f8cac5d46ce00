/*
 * Builds the request for an agent's personal appointment blocked time spans in a campaign between
 * start and stop. The agent id is read from the delegate when Data is built, both dates are
 * written as yyyy-MM-dd HH:mm:ss, and every field, including the last, is followed by S[1].
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    public class PersonalAppointmentBlockedSpansRequest: OutgoingMessage
    {
        private const string dateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly GetId agentId;
        private readonly int campaignId;
        private DateTime start;
        private DateTime stop;

        public PersonalAppointmentBlockedSpansRequest(GetId agentId, int campaignId, DateTime start, DateTime stop) : base(PowerMessageId.PersonalAppointmentBlockedSpansRequest)
        {
            this.agentId = agentId;
            this.campaignId = campaignId;
            this.start = start;
            this.stop = stop;
        }

        public override string Data
        {
            get { return Convert(agentId()) + S[1] + Convert(agentId()) + S[1] + Convert(campaignId) + S[1] + start.ToString(dateFormat) + S[1] + stop.ToString(dateFormat) + S[1]; }
        }
    }
}
