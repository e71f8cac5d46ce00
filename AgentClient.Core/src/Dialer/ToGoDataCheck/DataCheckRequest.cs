/*
 * Outgoing message carrying one data check. Data writes fifteen fields, each followed by the
 * separator S[1], including the last. The order is customer, campaign, agent id, ToGo id, handle,
 * numeric check mode, then the nine name, address and bank values. The handle links the server's
 * response back to this request in DataCheckProxy.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using System;
    using AgentClient.Core.Common;

    using AgentClient.Core.Communication;

    /// <summary>
    /// Class for Data Check request
    /// </summary>
    public class DataCheckRequest : OutgoingMessage
    {
        private readonly int customerId;
        private readonly int campaignId;
        /// <summary>
        /// A delegate called every time Data is read, so the agent id is taken at serialization
        /// rather than at construction.
        /// </summary>
        private readonly GetId agentId;
        private readonly int toGoId;
        private readonly string handle;
        private readonly DataCheckInformation checkInfo;


        public DataCheckRequest(GetId agentId, int customerId, int campaignId, int toGoId, DataCheckInformation checkInfo, string handle) 
            : base(PowerMessageId.DataCheckRequest)
        {
            this.customerId = customerId;
            this.checkInfo = checkInfo;
            this.toGoId = toGoId;
            this.agentId = agentId;
            this.campaignId = campaignId;
            this.handle = handle;
        }

        #region override

        public override string Data
        {
            get
            {
                var data = new System.Text.StringBuilder();
                // The receiver reads fields by position, so the append order here must match what
                // it expects.
                data.Append(Convert(customerId) + S[1].ToString());
                data.Append(Convert(campaignId) + S[1].ToString());
                data.Append(Convert(agentId()) + S[1].ToString());
                data.Append(Convert(toGoId) + S[1].ToString());
                data.Append(handle + S[1].ToString());
                // Format "d" writes the enum as its integer value, not its name.
                data.Append(CheckInfo.DataCheckMode.ToString("d") + S[1].ToString());
                // Text values are appended unescaped. A null value concatenates as an empty field.
                data.Append(CheckInfo.Surname + S[1].ToString());
                data.Append(CheckInfo.Firstname + S[1].ToString());
                data.Append(CheckInfo.Street + S[1].ToString());
                data.Append(CheckInfo.HouseNumber + S[1].ToString());
                data.Append(CheckInfo.City + S[1].ToString());
                data.Append(CheckInfo.PostalCode + S[1].ToString());
                data.Append(CheckInfo.BankName + S[1].ToString());
                data.Append(CheckInfo.BankCode + S[1].ToString());
                data.Append(CheckInfo.BankAccount + S[1].ToString());

                return data.ToString();
            }
        }
        #endregion

        public int CampaignId { get { return campaignId; } }
        public int ToGoId { get { return toGoId; } }
        public string Handle { get { return handle; } }
        public DataCheckInformation CheckInfo { get { return checkInfo; } }
    }
}
