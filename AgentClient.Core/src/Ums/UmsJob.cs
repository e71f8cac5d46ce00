/*
 * Describes one message job as delivered in an overview and, once HandleJobConfig has run, exposes
 * the templates, address book and field settings of its attached configuration. Until a config is
 * attached, the text getters throw TemplateNotLoadedException, while GetTemplateState,
 * ConfigTopicality and GetMaxMessageLength fall back to defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums
{
    public class UmsJob
    {
        private readonly int id;
        private readonly string name;
        private readonly string description;
        private readonly bool editable;
        private readonly IList<UmsChannelKind> availableChannels;
        /// <summary>
        /// With the full constructor this list is created once and refilled on each config, so
        /// callers holding it see new entries without taking a new reference.
        /// </summary>
        private readonly List<UmsAddressBookEntry> addressBookEntrys;
        private UmsJobConfig jobConfig;
        private bool initialized;

        public UmsJob()
        {
            id = 0;
            editable = false;
            description = string.Empty;
            name = string.Empty;
            availableChannels = null;
            addressBookEntrys = null;
        }

        public UmsJob(int id, string name, string description, bool editable, IList<UmsChannelKind> availableChannels)
        {
            this.id = id;
            this.editable = editable;
            this.description = description;
            this.name = name;
            this.availableChannels = availableChannels;
            addressBookEntrys = new List<UmsAddressBookEntry>();
        }

        /// <summary>
        /// Copies the config's entries into the job's own list rather than taking the config's
        /// list, and sets Initialized, which is only ever set to true.
        /// </summary>
        public void HandleJobConfig(UmsJobConfig jobConfig)
        {
            this.jobConfig = jobConfig;
            addressBookEntrys.Clear();
            addressBookEntrys.AddRange(jobConfig.AddressBookEntrys);
            Initialized = true;
        }

        public bool Initialized
        {
            get { return initialized; }
            private set { initialized = value; }
        }

        public int Id
        {
            get { return id; }
        }

        [UsedImplicitly]
        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Description is trimmed only for the emptiness test: "Job" with "  " gives "Job", and
        /// with "Info" gives "Job (Info)".
        /// </summary>
        public string NameAndDescription
        {
            get
            {
                return Description.Trim().Length > 0 ?
                    string.Format("{0} ({1})", name, description) :
                    name;
            }
        }

        [UsedImplicitly]
        public bool Editable
        {
            get { return editable; }
        }

        public UmsJobConfig JobConfig
        {
            get { return jobConfig; }
        }

        /// <summary>
        /// Requires a loaded config, and a field with no setting in it throws KeyNotFoundException.
        /// </summary>
        public LetterAddressFieldSetting GetLetterAddressFieldSetting(LetterAddressFields field)
        {
            return jobConfig.LetterAddressFieldSettings[field];
        }

        /// <summary>
        /// DateTime.MinValue without a config, so any loaded config compares as newer.
        /// </summary>
        public DateTime ConfigTopicality
        {
            get { return jobConfig != null ? jobConfig.Topicality : DateTime.MinValue; }
        }

        /// <summary>
        /// The not-loaded check sits outside the try so its exception reaches the caller; a channel
        /// with no template gives an empty string, and other failures are logged and also give an
        /// empty string.
        /// </summary>
        public string GetMessageTemplateText(UmsChannelKind channelKind)
        {
            if (jobConfig == null) throw new TemplateNotLoadedException();
            try
            {
                UmsTemplate template;
                return jobConfig.MessageTemplates.TryGetValue(channelKind, out template) ? template.MessageTextTemplate : string.Empty;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }
        }

        public string GetMessageSubjectText(UmsChannelKind channelKind)
        {
            if (jobConfig == null) throw new TemplateNotLoadedException();
            try
            {
                UmsTemplate template;
                return jobConfig.MessageTemplates.TryGetValue(channelKind, out template) ? template.Subject : string.Empty;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads from the attachment templates, which the template parser fills for Email only, so
        /// other channels return an empty string.
        /// </summary>
        public string GetAttachmentTemplateText(UmsChannelKind channelKind)
        {
            if (jobConfig == null) throw new TemplateNotLoadedException();
            try
            {
                UmsTemplate template;
                return jobConfig.AttachmentTemplates.TryGetValue(channelKind, out template) ? template.MessageTextTemplate : string.Empty;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }
        }

        public bool IsConfigLoaded
        {
            get { return jobConfig != null; }
        }

        /// <summary>
        /// Unlike the text getters, this never throws for a missing config and reports Nothing
        /// instead.
        /// </summary>
        public UmsChannelTemplateStates GetTemplateState(UmsChannelKind channelKind)
        {
            try
            {
                UmsTemplate template;
                if (jobConfig != null && jobConfig.MessageTemplates.TryGetValue(channelKind, out template))
                    return template.TemplateState;
                else return UmsChannelTemplateStates.Nothing;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return UmsChannelTemplateStates.Nothing;
            }
        }

        public List<UmsAddressBookEntry> AddressBookEntrys
        {
            get { return addressBookEntrys; }
        }

        /// <summary>
        /// False when the job has no channel list, as with the parameterless constructor.
        /// </summary>
        public bool IsChannelAvailable(UmsChannelKind channelKind)
        {
            return availableChannels != null && availableChannels.Contains(channelKind);
        }

        public override string ToString()
        {
            var availableChannelInfo = new StringBuilder();
            foreach (var channel in availableChannels)
            {
                if (availableChannelInfo.Length > 0) availableChannelInfo.Append(", ");
                availableChannelInfo.Append(channel);
            }
            return string.Format("UmsJob Id={0} ({1}) available channels={2}", id, name, availableChannelInfo);
        }

        /// <summary>
        /// SMS length comes from the config when loaded (0 for long SMS, otherwise 160) and is 160
        /// without one; every other channel uses its own DefaultMessageMaxLength.
        /// </summary>
        public int GetMaxMessageLength(IUmsChannel channel)
        {
            return channel.Kind == UmsChannelKind.Sms ?
                jobConfig != null ? jobConfig.ReturnDefaultSmsMaxLength() : 160 :
                channel.DefaultMessageMaxLength;
        }
    }

    public class TemplateNotLoadedException : Exception
    {
    }
}
