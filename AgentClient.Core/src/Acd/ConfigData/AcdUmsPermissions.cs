/*
 * Holds which UMS channels an agent may use during a call and without one. The constructor records
 * a flag for each of five channel kinds and derives a summary flag from them. Readers can then
 * check either the overall permission or a single channel.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System.Collections.Generic;

    using AgentClient.Core.Ums.UmsChannels;

    public class AcdUmsPermissions
    {
        private readonly bool duringCallAllowed;
        private readonly bool withoutCallAllowed;
        private readonly Dictionary<UmsChannelKind, bool> withoutCallAllowedChannels;

        internal AcdUmsPermissions(
            bool duringCallAllowed = false, 
            bool withoutCallEmail = false, 
            bool withoutCallFax = false, 
            bool withoutCallSms = false,
            bool withoutCallVoice = false,
            bool withoutCallLetter = false)
        {
            this.duringCallAllowed = duringCallAllowed;

            this.withoutCallAllowedChannels = new Dictionary<UmsChannelKind, bool>();
            this.withoutCallAllowedChannels[UmsChannelKind.Email] = withoutCallEmail;
            this.withoutCallAllowedChannels[UmsChannelKind.Fax] = withoutCallFax;
            this.withoutCallAllowedChannels[UmsChannelKind.Sms] = withoutCallSms;
            this.withoutCallAllowedChannels[UmsChannelKind.Voice] = withoutCallVoice;
            this.withoutCallAllowedChannels[UmsChannelKind.Letter] = withoutCallLetter;

            // True when at least one channel allows work without a call. For example, only fax set
            // gives true, and none set gives false.
            this.withoutCallAllowed = withoutCallEmail | withoutCallFax | withoutCallSms | withoutCallVoice | withoutCallLetter;
        }

        internal bool DuringCallAllowed
        {
            get { return this.duringCallAllowed; }
        }
        internal bool WithoutCallAllowed
        {
            get { return this.withoutCallAllowed; }
        }

        internal bool IsChannelWithoutCallAllowed(UmsChannelKind channel)
        {
            // Only Email, Fax, Sms, Voice and Letter have entries; any other kind makes the
            // dictionary indexer throw KeyNotFoundException.
            return this.withoutCallAllowedChannels[channel];
        }

    }
}
