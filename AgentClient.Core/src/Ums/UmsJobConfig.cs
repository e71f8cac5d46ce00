/*
 * Bundles the per-job settings parsed from a template response: message and attachment templates
 * per channel, the address book, letter identifier and field settings, default name options and
 * the long SMS flag. It keeps the collections it is given rather than copying them, and stamps the
 * local time of construction as Topicality so two configs can be compared for recency.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
    public class UmsJobConfig
    {
        private readonly IDictionary<UmsChannelKind, UmsTemplate> messageTemplates;
        private readonly IDictionary<UmsChannelKind, UmsTemplate> attachmentTemplates;
        private readonly string letterIdentifier;
        private readonly IList<UmsAddressBookEntry> addressBookEntrys;
        private readonly string defaultName;
        private readonly bool defaultChangeable;
        private readonly IDictionary<LetterAddressFields, LetterAddressFieldSetting> letterAddressFieldSettings;
        private readonly bool longSms;
        private readonly DateTime topicality;

        public UmsJobConfig(IDictionary<UmsChannelKind, UmsTemplate> messageTemplates, IDictionary<UmsChannelKind, UmsTemplate> attachmentTemplates, string letterIdentifier,
            IList<UmsAddressBookEntry> addressBookEntrys, string defaultName, bool defaultChangeable,
            IDictionary<LetterAddressFields, LetterAddressFieldSetting> letterAddressFieldSettings, bool longSms)
        {
            this.messageTemplates = messageTemplates;
            this.letterAddressFieldSettings = letterAddressFieldSettings;
            this.longSms = longSms;
            this.defaultChangeable = defaultChangeable;
            this.defaultName = defaultName;
            this.addressBookEntrys = addressBookEntrys;
            this.letterIdentifier = letterIdentifier;
            this.attachmentTemplates = attachmentTemplates;
            // DateTime.Now is local time; UmsJob reports DateTime.MinValue instead when it has no
            // config.
            topicality = DateTime.Now;
        }

        public DateTime Topicality
        {
            get { return topicality; }
        }

        /// <summary>
        /// Exposed only as IEnumerable; UmsJob.HandleJobConfig copies these entries into its own
        /// list.
        /// </summary>
        public IEnumerable<UmsAddressBookEntry> AddressBookEntrys
        {
            get { return addressBookEntrys; }
        }

        public IDictionary<LetterAddressFields, LetterAddressFieldSetting> LetterAddressFieldSettings
        {
            get { return letterAddressFieldSettings; }
        }

        /// <summary>
        /// Returns 0 when the long SMS flag is set and 160 otherwise; UmsJob.GetMaxMessageLength
        /// passes this through for the SMS channel.
        /// </summary>
        public int ReturnDefaultSmsMaxLength()
        {
            return longSms ? 0 : 160;
        }

        public string LetterIdentifier
        {
            get { return letterIdentifier; }
        }

        public IDictionary<UmsChannelKind, UmsTemplate> MessageTemplates
        {
            get { return messageTemplates; }
        }

        public IDictionary<UmsChannelKind, UmsTemplate> AttachmentTemplates
        {
            get { return attachmentTemplates; }
        }

        public string DefaultName
        {
            get { return defaultName; }
        }

        public bool DefaultChangeable
        {
            get { return defaultChangeable; }
        }
    }
}
