namespace AgentClient.Core.Ums
{
    using System;
    using Ums.UmsChannels;

    /// <summary>
    /// The topic a message is sent for: its texts, channels and default addresses.
    /// </summary>
    public interface IUmsIssue : IPlaceholderSubstitution
    {
        string Description { get; }

        string StatisticName { get; }

        ILetterAddress LetterAddress { get; }

        DateTime GetSendingDateAndTime { get; }

        bool DefaultAddressSupported { get; }

        bool IsChannelAllowed(UmsChannelKind channel);

        string GetDefaultAddress(UmsChannelKind channel);
    }
}
