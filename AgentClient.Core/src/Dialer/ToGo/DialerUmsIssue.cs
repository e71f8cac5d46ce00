/*
 * Describes one message issue from a dialer UMS job. It holds the job's allowed channels, a
 * description, a statistic name, a letter address and per-channel default addresses, and it hands
 * placeholder replacement to the shared DialerPlaceHolderSubstitution. GetSendingDateAndTime
 * returns default(DateTime) until SetSendingTime has been called.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.Core.Dialer.ConfigData;

namespace AgentClient.Core.Dialer.ToGo
{
    public class DialerUmsIssue : IUmsIssue, IPlaceholderSubstitution
    {
        private readonly Dictionary<UmsChannelKind, string> defaultAddresses;
        private readonly string description;
        private readonly string statisticName;
        private readonly UmsChannelKind channel;
        private readonly List<UmsChannelKind> channels;
        private readonly DialerPlaceHolderSubstitution placeHolderReplacer;
        private readonly ILetterAddress letterAddress;
        private DateTime sendingDateAndTime;

        public DialerUmsIssue(DialerUmsJob dialerUmsJob,  DialerPlaceHolderSubstitution placeHolderReplacer, ILetterAddress letterAddress, string description, string statisticName)
        {
            defaultAddresses = new Dictionary<UmsChannelKind, string>();
            this.placeHolderReplacer = placeHolderReplacer;
            this.statisticName = statisticName;
            this.description = description;
            this.letterAddress = letterAddress;
            channel = dialerUmsJob.Channel;
            channels = dialerUmsJob.Channels;
        }

        public string Replace(string affectedText)
        {
            return placeHolderReplacer.Replace(affectedText);
        }

        public string Description
        {
            get { return description; }
        }

        public string StatisticName
        {
            get { return statisticName; }
        }

        public bool IsChannelAllowed(UmsChannelKind channel)
        {
            // A channel is allowed when it is in the job's channel list or equals the job's single
            // channel.
            if (channels.Contains(channel))
            {
                return true;
            }
            return this.channel == channel;
        }

        public ILetterAddress LetterAddress { get { return letterAddress; } }

        public DateTime GetSendingDateAndTime
        {
            get { return sendingDateAndTime; }
        }

        public string GetDefaultAddress(UmsChannelKind channel)
        {
            string result;
            // A channel without a default address gives an empty string, not null.
            return defaultAddresses.TryGetValue(channel, out result) ? result : string.Empty;
        }

        public void SetDefaultAddress(UmsChannelKind channel, string address)
        {
            defaultAddresses[channel] = address;
        }

        public bool DefaultAddressSupported
        {
            get { return true; }
        }

        public void SetSendingTime(string getOptionalValue, double offsetInHours)
        {
            // A null or empty value means now; otherwise Convert.ToDateTime parses the text and
            // throws if it cannot.
            sendingDateAndTime = String.IsNullOrEmpty(getOptionalValue) ? DateTime.Now : Convert.ToDateTime(getOptionalValue);
            sendingDateAndTime = sendingDateAndTime.AddHours(offsetInHours);
            // After adding the offset, a time in the past is raised to now. An empty value with
            // offset 2 sends two hours ahead, while a stored time of yesterday plus 1 hour sends
            // immediately.
            if (sendingDateAndTime < DateTime.Now) sendingDateAndTime = DateTime.Now;
        }
    }
}
