/*
 * Voice channel: it requires a 5 to 25 digit electronic address and supports no subject,
 * attachment or text, so both length limits are zero.
 */
using System.Text.RegularExpressions;

namespace AgentClient.Core.Ums.UmsChannels
{
	class VoiceChannel : IUmsChannel
	{
		public UmsChannelKind Kind
		{
			get { return UmsChannelKind.Voice; }
		}

		public bool CheckElectronicAddress(string address)
		{
			// Uses the same digit-only pattern as fax and SMS: "12345" passes and "1234" fails.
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
			get { return 0; }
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
