/*
 * Requests that a work item be sent, with uuId and kid each passed through OutgoingMessage.Convert
 * and joined by the S[1] delimiter.
 */
using System;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Ums
{
	internal class SendWorkitemRequest : AcdCommand
	{
		private readonly string uuId;
		private readonly int kid;

		internal SendWorkitemRequest(GetId agentId, string uuId, int kid)
			: base(PowerMessageId.SendWorkitemRequest, agentId)
		{
			this.uuId = uuId;
			this.kid = kid;
		}

		protected override string CommandParameter
		{
			get
			{
				return OutgoingMessage.Convert(uuId) + S[1] + OutgoingMessage.Convert(kid);
			}
		}
	}
}
