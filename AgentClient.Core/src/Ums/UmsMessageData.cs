using System;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
	/// <summary>
	/// Ums-Nachricht
	/// </summary>
	public class UmsMessageData
	{
		private readonly int jobId;
		private readonly int dialerCampaignId;
		private readonly string address;
		private readonly IUmsChannel channel; // Kanal (UmsChannelZiel)
		private readonly string subject; // Betreff
		private readonly string message; // Text: bei Fax: ggf. Titelblatttext, bei Songs: ggf. Songtext
		private readonly string attachment; // Anhang/Attachment: bei Fax: zum Faxen soll statt Text eine Datei gefaxt werden
		private readonly string statisticName;
		private readonly LetterAddress letterAddress;
		private readonly DateTime sendingDateAndTime;

		/// <summary>
		/// DialerCampaignId defaults to 0 when not given.
		/// </summary>
		public UmsMessageData(int jobId, string address, IUmsChannel channel, string subject, string message, string attachment, string statisticName, LetterAddress letterAddress, DateTime sendingDateAndTime, int dialerCampaignId = 0)
		{
			this.jobId = jobId;
			this.letterAddress = letterAddress;
			this.statisticName = statisticName;
			this.subject = subject;
			this.message = message;
			this.attachment = attachment;
			this.channel = channel;
			this.address = address;
			this.sendingDateAndTime = sendingDateAndTime;
			this.dialerCampaignId = dialerCampaignId;
		}

		public DateTime SendingDateAndTime
		{
			get { return sendingDateAndTime; }
		}

		public string Attachment
		{
			get { return attachment; }
		}

		public bool ContainsAttachment
		{
			// Throws if the attachment was passed as null; callers pass an empty string for "no
			// attachment".
			get { return attachment.Length > 0; }
		}

		public string Subject
		{
			get { return subject; }
		}

		public LetterAddress LetterAddress
		{
			get { return letterAddress; }
		}

		public string StatisticName
		{
			get { return statisticName; }
		}

		public string Message
		{
			get { return message; }
		}

		public IUmsChannel Channel
		{
			get { return channel; }
		}

		/// <summary>
		/// Voice, Fax oder Mail-Adresse
		/// </summary>
		public string Address
		{
			get { return address; }
		}

		public int DialerCampaignId
		{
			get { return dialerCampaignId; }
		}
		public int JobId
		{
			get { return jobId; }
		}

		/// <summary>
		/// Prüfung der Adressen
		/// besteht der Dienstleister auf Einhaltung von Ziffern- oder Zeichenmengen?
		/// Geschäfts- oder Privatanschrift?
		/// </summary>
		public bool CheckAddress()
		{
			if (Channel != null)
			{
			    return Channel.ElectronicAddressNecessary
						   ? Channel.CheckElectronicAddress(Address)
						   : CheckLetterAddress();
            }

		    return false;
		}

        /// <summary>
        /// Prüfung der Anschrift => leer?
        /// </summary>
        private bool CheckLetterAddress()
        {
		    return letterAddress.City.Length > 0
		           && letterAddress.ZipCode.Length > 0
		           && letterAddress.Street.Length > 0
		           && (letterAddress.Name1.Length > 0
		               || letterAddress.Name2.Length > 0
		               || letterAddress.Name3.Length > 0);
        }
	} // ENDE class UmsMessageData
} // ENDE AgentClient.Core.Ums
