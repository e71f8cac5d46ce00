/*
 * Defines the request and response for picking one email. The request sends the email id as its
 * command parameter. The response, bound to its message id by the attribute, reports only whether
 * the pick succeeded.
 */
using System.Globalization;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.EmailPicking
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitPickEmailResponse)]
    public class PickAgentsEmailResponse : PowerMessage
    {
        private readonly bool successfull;

        public PickAgentsEmailResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data);
            // Only the first data item is read; any further items in the response are ignored.
            successfull = dataItems[0].GetBool();
        }

        public bool Successfull
        {
            get { return successfull; }
        }
    }

    internal class PickAgentsEmailRequest : AcdCommand
    {
        private readonly int emailId;

        internal PickAgentsEmailRequest(GetId agentId, int emailId)
            : base(PowerMessageId.AcdTransitPickEmailRequest, agentId)
        {
            Logger.Trace("PickAgentsEmailRequest constructed emailId={0}", emailId);
            this.emailId = emailId;
        }

        protected override string CommandParameter
        {
            // Invariant culture keeps the id free of locale-specific formatting, so 12345 is
            // always sent as "12345".
            get { return emailId.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
