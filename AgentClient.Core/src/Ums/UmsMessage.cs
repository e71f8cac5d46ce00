/*
 * Turns a UmsMessageData into the payload of an outgoing UmsSendMessage. Data joins nine fields
 * with separator S[1] and shapes the text by the channel's subject and attachment flags.
 * GetLogAbleData gives a short summary for logs. The customer id comes from a delegate that is
 * called on each read of Data, not at construction.
 */
using System;
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
	/// <summary>
	/// Klasse zum Versenden von Ums-Nachrichten
	/// Reiner Message-Container
	/// </summary>
	public class UmsMessage : OutgoingMessage
	{
		private readonly UmsMessageData messageData;
		private readonly GetId customerId;

		public UmsMessage(GetId customerId, UmsMessageData messageData)
			: base(PowerMessageId.UmsSendMessage)
		{
			this.customerId = customerId;
			this.messageData = messageData;
		}

		public override string Data
		{
			get
			{
				var messageChannel = messageData.Channel;

				// Message Daten zusammenbauen
				var address = messageData.LetterAddress.GetJoinedValues(PowerMessage.S[2].ToString(CultureInfo.InvariantCulture));

				string messageText;
				if (messageChannel.SubjectPossible)
					messageText = messageData.Subject + "\r\n" + messageData.Message;
				else
					messageText = messageData.Message;

				// For email, subject "Hi", message "Text" and an empty attachment give
				// "Hi\r\nText" + S[2] + "0" + S[3]. Channels without attachments get no flag. The
				// attachment must not be null here.
				if (messageChannel.AttachmentPossible)
				{
					messageText += PowerMessage.S[2] + (messageData.ContainsAttachment ? "1" : "0") + PowerMessage.S[3];
					if (messageData.ContainsAttachment)
						messageText += messageData.Attachment;
				}

				return String.Join(PowerMessage.S[1].ToString(),
					customerId().ToString(),
					messageData.DialerCampaignId.ToString("d"),
					messageData.JobId.ToString("d"),
					messageData.Address,
					messageChannel.Kind.ToString("d"),
					messageText,
					messageData.StatisticName,
					messageData.StatisticName + PowerMessage.S[2] + address,
					OutgoingMessage.Convert(messageData.SendingDateAndTime)
				);
			}
		}

		/// <summary>
		/// Ignores its data argument. The address and the attachment are left out of the log line.
		/// </summary>
		internal override string GetLogAbleData(string data)
		{
			return String.Format("UmsMessage JobId={0}, Channel={1}, CampaignId={2}, Subject={3}, Textlenght={4}, Textstart='{5}'",
				messageData.JobId,
				messageData.Channel.Kind,
				messageData.DialerCampaignId,
				messageData.Subject,
				messageData.Message.Length,
				messageData.Message.Limit(8)
			);
		}
	} // ENDE class UmsMessage
} // ENDE AgentClient.Core.Ums
