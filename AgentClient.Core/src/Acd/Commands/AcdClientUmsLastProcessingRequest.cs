/*
 * Builds the ACD command that ends the last processing of UMS work with a reset, a logout or a
 * break. The chosen Task decides the parameter text, and a break also appends the id and code of
 * the supplied BreakReason.
 */
namespace AgentClient.Core.Acd.Commands
{
	using System;

	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;
	using AgentClient.Core.Enums;

	public class AcdClientUmsLastProcessingRequest : AcdCommand
	{
		public enum Task
		{
			Reset = 0,
			Logout = 1,
			Break = 2
		}

		private readonly Task task;
		private readonly BreakReason breakReason = null;

		internal AcdClientUmsLastProcessingRequest(GetId agentId, Task task, BreakReason breakReason = null, AsyncCallback callback = null)
			: base(PowerMessageId.AcdClientUmsLastProcessingRequest, agentId, callback)
		{
			this.breakReason = breakReason;
			this.task = task;
		}

		protected override string CommandParameter
		{
			get
			{
				string commandParams = string.Empty;
				switch (this.task)
				{
					case Task.Reset:
						commandParams = "0";
						break;
					case Task.Logout:
						commandParams = "1";
						commandParams += PowerMessage.S[1] + "2";
						break;
					case Task.Break:
						commandParams = "1";
						commandParams += PowerMessage.S[1] + "1";
						// Break needs a non-null breakReason, because its ItemId and Code are read
						// here. For example, ItemId 5 with code X gives "1", S[1], "1", S[1], then
						// "5_X" as converted.
						commandParams += PowerMessage.S[1] + this.breakReason.ItemId.ToString("d") + "_" +
										 OutgoingMessage.Convert(OutgoingMessage.ReplaceBadChars(this.breakReason.Code));
						break;
					// A Task value outside the three cases yields an empty parameter.
					default:
						break;
				}
				return commandParams;
			}
		}
	}
}
