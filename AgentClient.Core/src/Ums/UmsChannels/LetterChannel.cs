/*
 * Letter channel: the only channel here that needs a postal address, so
 * UmsMessageData.CheckAddress checks its postal fields instead of an electronic address.
 */
namespace AgentClient.Core.Ums.UmsChannels
{
	class LetterChannel : IUmsChannel
	{
		private const int MaxTextLength = 65535;

		public UmsChannelKind Kind
		{
			get { return UmsChannelKind.Letter; }
		}

		/// <summary>
		/// Rejects every address; CheckAddress never calls it here, because
		/// ElectronicAddressNecessary is false.
		/// </summary>
		public bool CheckElectronicAddress(string address)
		{
			return false;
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
			get { return true; }
		}

		public bool ElectronicAddressNecessary
		{
			get { return false; }
		}
	}
}
