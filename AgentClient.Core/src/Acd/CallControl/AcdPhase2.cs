/*
 * Carries extra consult information between agents in both directions.
 * GetAdditonalConsultInformation parses an incoming message naming the sending agent, their group
 * and a free text. SendAdditonalInquiryInformation builds the outgoing command from the same kinds
 * of values. Both steering classes below send it right after starting an inquiry on a phase-2
 * call.
 */
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.CallControl
{
    /// <summary>
    /// The attribute binds this parser to the GetAdditonalInquiryInformation message id.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.GetAdditonalInquiryInformation)]
    public class GetAdditonalConsultInformation : PowerMessage
    {
        private readonly int fromAgentId;
        private readonly string fromAgentName;
        private readonly int fromGroupId;
        private readonly string fromGroupName;
        private string informationTextFromAgent;

        public GetAdditonalConsultInformation(PowerHeader header, string data) : base(header)
        {
            // Positional layout: 0 agent id, 1 agent name, 2 group id, 3 group name, 4 text. The
            // integers default to 0 and the strings to empty.
            var dataItems = new DataItems(data, 0);
            this.fromAgentId = dataItems[0].GetInt(0);
            this.fromAgentName = dataItems[1].GetString(string.Empty);
            this.fromGroupId = dataItems[2].GetInt(0);
            this.fromGroupName = dataItems[3].GetString(string.Empty);
            this.informationTextFromAgent = dataItems[4].GetString(string.Empty);
        }

        public int FromAgentId
        {
            get
            {
                return this.fromAgentId;
            }
        }

        public string FromAgentName
        {
            get
            {
                return this.fromAgentName;
            }
        }

        public int FromGroupId
        {
            get
            {
                return this.fromGroupId;
            }
        }

        public string FromGroupName
        {
            get
            {
                return this.fromGroupName;
            }
        }

        public string InformationTextFromAgent
        {
            get
            {
                return this.informationTextFromAgent;
            }

            // Only the text is writable; the sender and group values stay as parsed.
            set
            {
                this.informationTextFromAgent = value;
            }
        }
    }

    public class SendAdditonalInquiryInformation : AcdCommand
    {
        private readonly string informationForInquiryAgent;
        private readonly string agentName;
        private readonly int groupId;
        private readonly string groupName;

        /// <summary>
        /// The agent id travels through the base command. The name, group and text travel in the
        /// parameter string.
        /// </summary>
        public SendAdditonalInquiryInformation(GetId agentId, string agentName, int groupId, string groupName, string informationForInquiryAgent)
        : base(PowerMessageId.SendAdditonalInquiryInformation, agentId)
        {
            this.informationForInquiryAgent = informationForInquiryAgent;
            this.agentName = agentName;
            this.groupId = groupId;
            this.groupName = groupName;
        }

        protected override string CommandParameter
        {
            get
            {
                // The four values are joined with separator S[1] in the order name, group id,
                // group name, text. This differs from the incoming layout, which starts with an
                // agent id.
                return this.agentName + PowerMessage.S[1].ToString() + OutgoingMessage.Convert(this.groupId) + PowerMessage.S[1].ToString() + this.groupName +
                    PowerMessage.S[1].ToString() + this.informationForInquiryAgent;
            }
        }
    }
}
