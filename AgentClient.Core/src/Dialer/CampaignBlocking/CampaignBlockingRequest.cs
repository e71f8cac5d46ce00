/*
 * Packs two campaign id lists into the parameter text of a campaign blocking command for an agent.
 * The blocked ids come first and the only-appointments ids come second.
 */
using System;
using System.Collections.Generic;

using AgentClient.Core.Common;

namespace AgentClient.Core.Dialer.CampaignBlocking
	{
	public class CampaignBlockingRequest : Command
		{
		private readonly IList<int> blockedCampaignIds;
		private readonly IList<int> onlyPersonalAppointmentsIds;

		public CampaignBlockingRequest(GetId agentId, IList<int> blockedCampaignIds, IList<int> onlyPersonalAppointmentsIds, AsyncCallback callback)
			: base(Communication.PowerMessageId.CampaignBlockingRequest, agentId, callback)
			{
			this.blockedCampaignIds = blockedCampaignIds;
			this.onlyPersonalAppointmentsIds = onlyPersonalAppointmentsIds;
			}

		protected override string CommandParameter
			{
			get
				{
				string result = string.Empty;
				if (blockedCampaignIds != null)
					{
					result = Join(Communication.PowerMessage.S[2], blockedCampaignIds);
					}

				// The middle separator is appended even when a list is null, so the two lists keep
				// their positions. With both lists null, the parameter is just this separator.
				result += Communication.PowerMessage.S[1];

				if (onlyPersonalAppointmentsIds != null)
					{
					result += Join(Communication.PowerMessage.S[2], onlyPersonalAppointmentsIds);
					}

				return result;
				}
			}
		}
	}
