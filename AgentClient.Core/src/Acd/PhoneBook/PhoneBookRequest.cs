/*
 * Builds the wire parameter for a phone book search: the caller's tag, the paging start, the
 * combined filter criteria and the phone book type as a number, plus the contact picking channel
 * when the server supports the new standing data format.
 */
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Common;
using static AgentClient.Core.Common.Agent;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.PhoneBook
{
	internal class PhoneBookRequest : Command
	{
		private readonly string tag;
		private readonly SearchCriteria searchCreteria;
        private readonly ContactPickingChannel channel;

		public PhoneBookRequest(GetId agentId, string tag, SearchCriteria searchCreteria,
            ContactPickingChannel channel = ContactPickingChannel.Unknown)
			: base(PowerMessageId.PhonebookRequest, agentId, null)
		{
			this.tag = tag;
			this.searchCreteria = searchCreteria;
			this.channel = channel;

        }

		protected override string CommandParameter
		{
			get
			{
				// The channel defaults to Unknown and is appended only when
				// IsAsSupportingNewStammdata is true, so older servers get one field fewer.
				string ret = tag + S[1]
					+ searchCreteria.StartIndex + S[4]
					+ Convert(100) + S[3]
					+ searchCreteria.GetCombinedCriteria(S[4], S[5]) + S[1]
					+ ((int) searchCreteria.PhoneBookType).ToString("d");
				if (GlobalConstantValues.IsAsSupportingNewStammdata) {
					ret += S[1] + ((int) channel).ToString("d");
				}
				return ret;
			}
		}

		public SearchCriteria SearchCreteria
		{
			get
			{
				return searchCreteria;
			}
		}
	}
}
