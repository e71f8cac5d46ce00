/*
 * Builds the data text of a WrapUpToGo message for a blending call. The agent id, campaign id,
 * info, phone number and caller name are placed among fixed values in a set order, with
 * PowerMessage.S[1], S[2] and S[3] between fields. The text is rebuilt on every read of Data.
 */
using System;
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    public class WrapUpToGoBlending : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly int campaignId;
        private readonly string info;
        private readonly string phoneNumber;
        private readonly string callerName;

        public WrapUpToGoBlending(GetId getAgentId, int campaignId, string info, string phoneNumber, string callerName) : base(PowerMessageId.WrapUpToGo)
        {
            this.getAgentId = getAgentId;
            this.campaignId = campaignId;
            this.info = info;
            this.phoneNumber = phoneNumber;
            this.callerName = callerName;
        }

        public override string Data
        {
            get
            {
                var stringBuilder = new StringBuilder();
                // getAgentId is called here, so the id is the one current when Data is read.
                stringBuilder.Append(Convert(getAgentId()) + PowerMessage.S[1]);
                // The fixed numbers here and below are written as given; only the agent id,
                // campaign id, info, time, phone number and caller name vary between messages.
                stringBuilder.Append("-1" + PowerMessage.S[2] + campaignId + PowerMessage.S[1]);
                stringBuilder.Append(PowerMessage.S[2] + Convert(info) + PowerMessage.S[2] + PowerMessage.S[2] +
                                     Convert(0) + PowerMessage.S[2]
                                     + ((int) UsageTag.EditToGoDialer).ToString() + PowerMessage.S[2] +
                                     Convert(0) + PowerMessage.S[2]
                                     + Convert(0) + PowerMessage.S[2] + Convert(0) + PowerMessage.S[2] + Convert(0) +
                                     PowerMessage.S[1]);
                // DateTime.Now is taken on each read, so two reads of Data give different text.
                stringBuilder.Append(Convert(DateTime.Now) + PowerMessage.S[2].ToString() + Convert(1) +
                                     PowerMessage.S[2] + Convert(0) +
                                     PowerMessage.S[2] + Convert(1) + PowerMessage.S[2] + Convert(1) +
                                     PowerMessage.S[1]);
                // phoneNumber is appended as given, while info and callerName pass through
                // Convert.
                stringBuilder.Append(Convert(1) + PowerMessage.S[2] + phoneNumber + PowerMessage.S[2] +
                                     PowerMessage.S[2] + PowerMessage.S[1]);
                stringBuilder.Append(PowerMessage.S[1]);
                var test = string.Empty;
                // The caller name is the only value placed after PowerMessage.S[3]; everything
                // else in this record uses S[1] or S[2].
                stringBuilder.Append(test + Convert(2) + PowerMessage.S[3] + Convert(callerName)); 
                stringBuilder.Append(PowerMessage.S[1]);
                stringBuilder.Append(PowerMessage.S[1]);
                stringBuilder.Append(Convert(2) + PowerMessage.S[1]);
                stringBuilder.Append(Convert(0) + PowerMessage.S[2] + Convert(0) + PowerMessage.S[2] + Convert(0) +
                                     PowerMessage.S[2] + Convert(0) + PowerMessage.S[2] + Convert(0) + PowerMessage.S[1]);
                stringBuilder.Append(PowerMessage.S[1]);
                stringBuilder.Append(Convert(1) + PowerMessage.S[2]);
                return stringBuilder.ToString();
            }
        }
    }
}
