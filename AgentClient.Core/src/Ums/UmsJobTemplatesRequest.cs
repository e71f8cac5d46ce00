/*
 * Builds the outgoing request for one job's templates.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Ums
{
    public class UmsJobTemplatesRequest : OutgoingMessage
    {
        private readonly GetId customerId;
        private readonly int jobId;
        private readonly int campaignId;

        internal UmsJobTemplatesRequest(GetId customerId, int jobId, int campaignId = 0)
            : base(PowerMessageId.UmsJobTemplatesRequest, null)
        {
            this.customerId = customerId;
            this.jobId = jobId;
            this.campaignId = campaignId;
        }

        /// <summary>
        /// Joins customer id, campaign id and job id with PowerMessage.S[1] in that order, so
        /// customer 42, campaign 0 and job 7 give "42", "0" and "7" with that character between
        /// them.
        /// </summary>
        public override string Data
        {
            get
            {
                return string.Join(PowerMessage.S[1].ToString(CultureInfo.InvariantCulture),
                                   new[]
                                       {
                                           customerId().ToString(CultureInfo.InvariantCulture),
                                           campaignId.ToString(),
                                           JobId.ToString()
                                       });
            }
        }

        public int JobId
        {
            get { return jobId; }
        }

        /// <summary>
        /// Invokes the customer id delegate on each read, as Data does, so both use the current
        /// value.
        /// </summary>
        public int CustomerId
        {
            get { return customerId(); }
        }
    }
}
