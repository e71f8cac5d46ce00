/*
 * Turns a to-go search for the agent into the outgoing message text: agent id, a handle, the
 * filter fields and the extended-search flag, joined with separators from PowerMessage.S.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.Dialer.ToGo
{
    #region SearchToGoRequest
    public class SearchToGoRequest : OutgoingMessage
    {
        #region fields
        private readonly GetId agentId;
        private readonly int handle;
        private readonly SearchToGoFilter filter;
        private readonly bool extendedSearch;
        #endregion

        public SearchToGoRequest(GetId agentId, int handle, SearchToGoFilter filter, bool extendedSearch)
            : base(PowerMessageId.SearchToGoRequest)
        {
            ResultHandshake = new AsyncResultHandshake(null);
            this.agentId = agentId;
            this.filter = filter;
            this.extendedSearch = extendedSearch;
            this.handle = handle;
        }

        #region public properties
        public override string Data
        {
            get
            {
                // The agent id delegate is called on each read of Data. Top-level fields are split
                // by S[1] and the filter's fields by S[2]. A campaign id of zero or less is sent
                // as an empty field, so CampaignId 0 yields two adjacent S[2] separators. A null
                // filter makes this throw.
                return
                    Convert(agentId()) + PowerMessage.S[1] +
                    Convert(handle) + PowerMessage.S[1] +
                    filter.AcdEntranceNumber + PowerMessage.S[2] +
                    ((filter.CampaignId > 0) ? Convert(filter.CampaignId) : string.Empty) + PowerMessage.S[2] +
                    filter.LastName + PowerMessage.S[2] +
                    filter.FirstName + PowerMessage.S[2] +
                    filter.CustomerNumber + PowerMessage.S[2] +
                    filter.ToGoPhoneNumber + PowerMessage.S[2] +
                    filter.ZipCode + PowerMessage.S[2] +
                    filter.City + PowerMessage.S[2] +
                    Convert(filter.SearchAllPhoneNumbers) + PowerMessage.S[1] +
                    Convert(filter.SearchAlsoInNewDataSets) + PowerMessage.S[1] +
                    Convert(extendedSearch);
            }
        }
        #endregion
    }
    #endregion
}
