/*
 * Builds the ACD command that records contact reasons and a comment for a UMS message, and parses
 * two related replies. The request's parameter joins the message id, the group id, the reason list
 * from CreatJoinedResultString and the comment. The replies report whether the message was
 * qualified and a processing timeout state.
 */
namespace AgentClient.Core.Acd.Commands
{
	using System;
	using System.Collections.Generic;
	
	using AgentClient.Core.Acd.ConfigData;
	using AgentClient.Core.Acd.Ums;
	using AgentClient.Core.Common;
	using AgentClient.Core.Communication;

	/// <summary>
	/// The ACD command that sets the contact reasons on a voice call
	/// </summary>
	public class NonVoiceContactReasonRequest : AcdCommand
	{
		private readonly UmsInboundMessage message;
		private readonly List<CallReason> callReasons = null;
		private readonly string comment;

		internal NonVoiceContactReasonRequest(GetId agentId, UmsInboundMessage message, List<CallReason> callReasons, string comment)
			: base(PowerMessageId.NonVoiceContactReasonRequest, agentId)
		{
			this.message = message;
			// The list is copied, so later changes to the caller's list do not change the reasons
			// that are sent.
			this.callReasons = new List<CallReason>(callReasons);
			this.comment = comment;
		}

        internal NonVoiceContactReasonRequest(GetId agentId, UmsInboundMessage message, CallReason contactReason)
            : base(PowerMessageId.NonVoiceContactReasonRequest, agentId)
        {
            this.message = message;
            // This single-reason overload sends an empty comment.
            this.callReasons = new List<CallReason>();
            this.callReasons.Add(contactReason);
            this.comment = string.Empty;
        }

		protected override string CommandParameter
		{
			get
			{
				// For example, message 42 and group 3 give 42 S[1] 3 S[1] reasons S[1] comment.
				// The comment passes through ReplaceBadChars before conversion.
				return string.Format("{1}{0}{2}{0}{3}{0}{4}", PowerMessage.S[1], 
					OutgoingMessage.Convert(this.message.UmsMessageId), 
					OutgoingMessage.Convert(this.message.GroupId), 
					this.CreatJoinedResultString(),
					OutgoingMessage.Convert(OutgoingMessage.ReplaceBadChars(this.comment)));
			}
		}

		private string CreatJoinedResultString()
		{
			string joinedResultString = string.Empty;

		    // Without a reason list the result is the empty string.
		    if (this.callReasons == null)
		    {
				return joinedResultString.Length > 0 ? joinedResultString.Substring(0, joinedResultString.Length - 1) : joinedResultString;
		    }

						
				// Each reason is written as ItemId_Name followed by a colon, and the final colon
				// is cut. For example, (3, A) and (7, B) give 3_A:7_B, and an empty list gives an
				// empty string.
				foreach (CallReason item in this.callReasons)
						joinedResultString += string.Format("{0}_{1}:", item.ItemId, OutgoingMessage.ReplaceBadChars(item.Name));
			
				return joinedResultString.Length > 0 ? joinedResultString.Substring(0, joinedResultString.Length - 1) : joinedResultString;
			
		}
	}

	[PowerMessage(MessageId = PowerMessageId.NonVoiceContactReasonResponse)]
	public class NonVoiceContactReasonResponse : PowerMessage
	{
		private readonly int umsMessageId;
		private readonly bool isQualified;

		public NonVoiceContactReasonResponse(PowerHeader header, string data)
		: base(header)
		{
			DataItems dataItems = new DataItems(data, 0, false);
			// Item 0 is the UMS message id (default 0), and item 1 is the qualified flag (default
			// false).
			this.umsMessageId = dataItems[0].GetInt(0);
			this.isQualified = dataItems[1].GetBool(false);
		}

		public int MessageId
		{
			get { return this.umsMessageId; }
		}

		public bool IsQualified
		{
			get { return this.isQualified; }
		}
	}

	[PowerMessage(MessageId = PowerMessageId.NonVoiceProcessingTimeoutResponse)]
	public class NonVoiceProcessingTimeoutResponse : PowerMessage
	{
		private readonly int umsMessageId;
		private readonly int state;

		public NonVoiceProcessingTimeoutResponse(PowerHeader header, string data)
		: base(header)
		{
			DataItems dataItems = new DataItems(data, 0, false);

			// Item 0 is the UMS message id and item 1 is the timeout state; both default to 0.
			this.umsMessageId = dataItems[0].GetInt(0);
			this.state = dataItems[1].GetInt(0);
		}

		public int MessageId
		{
			get { return this.umsMessageId; }
		}

		public int State
		{
			get { return this.state; }
		}
	}
}
