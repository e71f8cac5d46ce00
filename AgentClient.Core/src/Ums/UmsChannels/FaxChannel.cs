/*
 * Fax channel: it needs a digit-only electronic address, accepts message text up to a fixed limit,
 * and allows neither a subject nor an attachment.
 */
using System.Text.RegularExpressions;

namespace AgentClient.Core.Ums.UmsChannels
{
	public class FaxChannel : IUmsChannel
	{
		private const int MaxTextLength = 65535;

		public UmsChannelKind Kind
		{
			get { return UmsChannelKind.Fax; }
		}

		public bool CheckElectronicAddress(string address)
		{
			// Only 5 to 25 digits are allowed, so "12345" passes and "+49 123" fails on the plus
			// sign and the space.
			return Regex.IsMatch(address, "^[0-9]{5,25}$");
		}

		public bool SubjectPossible
		{
			get { return false; }
		}

		public bool AttachmentPossible
		{
			get { return false; }
		}

		public int DefaultMessageMaxLength
		{
			get { return MaxTextLength; }
		}

		public int MaxAttachmentLength
		{
			get { return 0; }
		}

		public bool PostalAddressNecessary
		{
			get { return false; }
		}

		public bool ElectronicAddressNecessary
		{
			get { return true; }
		}
	}
}
