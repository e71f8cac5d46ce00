/*
 * SMS channel: digit-only address, no subject or attachment, and a text limit that LongSmsAllowed
 * switches. The factory shares one instance, so that switch affects every caller that gets SMS
 * from UmsChannelFactory.Get.
 */
using System.Text.RegularExpressions;

namespace AgentClient.Core.Ums.UmsChannels
{
	public class SmsChannel : IUmsChannel
	{
		private const int MaxIsdnNumberDigitsCount = 15;
		/// <summary>
		/// Starts at the short limit and changes only through LongSmsAllowed;
		/// DefaultMessageMaxLength returns it.
		/// </summary>
		private int maxSmsTextLength = ShortSmsLength;
		private const int ShortSmsLength = 160;
	    private const int LongSmsLength = 1600;

        public UmsChannelKind Kind
		{
			get { return UmsChannelKind.Sms; }
		}

		public bool PostalAddressNecessary
		{
			get { return false; }
		}

		public bool ElectronicAddressNecessary
		{
			get { return true; }
		}

		public bool CheckElectronicAddress(string address)
		{
			return Regex.IsMatch(address, "^[0-9]{5,25}$");
		}

		/// <summary>
		/// Reported on its own; the 5 to 25 digit pattern in CheckElectronicAddress does not use
		/// it.
		/// </summary>
		public int MaxElectronicAddressLength
		{
			get { return MaxIsdnNumberDigitsCount; }
		}

		public bool SubjectPossible
		{
			get { return false; }
		}

		public bool AttachmentPossible
		{
			get { return false; }
		}

		public bool AddressBookSupport
		{
			get { return true; }
		}

		public int DefaultMessageMaxLength
		{
			get { return maxSmsTextLength; }
		}

		public int MaxAttachmentLength
		{
			get { return 0; }
		}

		internal bool LongSmsAllowed
		{
			set
			{
				// True gives 1600 characters and false gives 160. There is no getter, so the
				// result is read through DefaultMessageMaxLength.
				maxSmsTextLength = value ? LongSmsLength : ShortSmsLength;
			}
		}
	}
}
