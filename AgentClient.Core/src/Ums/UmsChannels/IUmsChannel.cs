namespace AgentClient.Core.Ums.UmsChannels
{
    /// <summary>
    /// What a message channel needs and allows.
    /// </summary>
    public interface IUmsChannel
    {
        UmsChannelKind Kind { get; }

        bool PostalAddressNecessary { get; }

        bool ElectronicAddressNecessary { get; }

        bool CheckElectronicAddress(string address);

        bool SubjectPossible { get; }

        bool AttachmentPossible { get; }

        int DefaultMessageMaxLength { get; }

        int MaxAttachmentLength { get; }
    }
}
