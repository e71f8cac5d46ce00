/*
 * Email channel: the electronic address is required and checked by regex, subject and attachment
 * are both allowed, and text and attachment share one length limit.
 */
using System.Text.RegularExpressions;

namespace AgentClient.Core.Ums.UmsChannels
{
	public class EmailChannel : IUmsChannel
	{
		private const int MaxTextLength = 65535;

		public UmsChannelKind Kind
		{
			get { return UmsChannelKind.Email; }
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
			return IsEmail(address);
		}

		private static bool IsEmail(string text)
		{
			return Regex.IsMatch(text, "^[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,63}$");
		}

		public bool SubjectPossible
		{
			get { return true; }
		}

		public bool AttachmentPossible
		{
			get { return true; }
		}

		public bool AddressBookSupport
		{
			get { return true; }
		}

		public int DefaultMessageMaxLength
		{
			get { return MaxTextLength; }
		}

		public int MaxAttachmentLength
		{
			get { return MaxTextLength; }
		}
	}
}
