/*
 * Null-object channel that reports no capability: no address of either kind required, no subject
 * or attachment, and zero lengths. UmsChannelFactory returns it for any kind it does not map.
 */
namespace AgentClient.Core.Ums.UmsChannels
{
    public class DummyChannel : IUmsChannel
    {
        public UmsChannelKind Kind
        {
            get { return UmsChannelKind.Nothing; }
        }

        public bool PostalAddressNecessary
        {
            get { return false; }
        }

        public bool ElectronicAddressNecessary
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false for any input, including null, without looking at it.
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
            get { return 0; }
        }

        public int MaxAttachmentLength
        {
            get { return 0; }
        }

    }
}
