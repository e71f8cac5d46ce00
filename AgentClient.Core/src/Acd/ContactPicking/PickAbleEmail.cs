/*
 * A pickable mail-like contact in the picking lists. It extends PickAbleItem with subject, receipt
 * time, uuid, UMS channel, subchannel and follow-up data. The receipt time drives both sorting and
 * the display text, and the follow-up time switches the follow-up columns and the icon set.
 * CheckForSubChanel picks the icon from the channel and, for transactions, from the subchannel
 * that setSubChannel fills.
 */
using System;
using System.Drawing;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;

namespace AgentClient.Core.Acd.ContactPicking
{
    using Resources = AgentClient.Core.Properties.Resources;

    public class PickAbleEmail : PickAbleItem
    {
        private string subject;
        /// <summary>
        /// Set only by the constructor; both the sort value and the displayed time come from it.
        /// </summary>
        private readonly DateTime mailReceivedTime;
        private string uuid;
        private int umsChannel;
        private EmsChannelSimpleType umsSubChannel;
        private DateTime followUpDateTime;
        private string followUpUserName;

        public PickAbleEmail(int emailId, string recipient, string sender, string subject, int groupId, string groupName,
            DateTime mailReceivedTime, PickTyp picktyp, string uuid = "")  : base(groupId, groupName, sender, recipient, emailId, picktyp, false)
        {
            this.mailReceivedTime = mailReceivedTime;
            this.subject = subject;
            this.uuid = uuid;
            // -1 marks the channel as not yet assigned.
            UmsChannel = -1;
        }

        [UsedImplicitly]
        public override DateTime ReceivedTimeSortValue
        {
            get { return mailReceivedTime; }
        }

        [UsedImplicitly]
        public override string DisplayReceivedTime
        {
            // The time is converted to the user's time first, then formatted with "g" (short date
            // and short time in the current culture).
            get { return AcdSession.GetUserTime(mailReceivedTime).ToString("g"); }
        }

        [UsedImplicitly]
        public override string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Uuid
        {
            get { return uuid; }
        }

        public int UmsChannel
        {
            get { return umsChannel; }
            set { umsChannel = value; }
        }

        public EmsChannelSimpleType UmsSubChannel
        {
            get { return umsSubChannel; }
            set { umsSubChannel = value; }
        }

        public DateTime FollowUpDateTime
        {
            get { return followUpDateTime; }
            set { followUpDateTime = value; }
        }

        public override string FollowUpDateTimeString
        {
            get
            {
                string result = "--";
                // A default DateTime has 0 ticks, so an unset follow-up time shows "--".
                if (followUpDateTime.Ticks > 0)
                {
                    result = followUpDateTime.ToString("g");
                }
                return result;
            }
            set
            {
                // DateTime.Parse uses the current culture and throws for text it cannot read,
                // including the "--" placeholder the getter returns.
                followUpDateTime = DateTime.Parse(value);
            }
        }

        public override string FollowUpUserName
        {
            get
            {
                string result = "--";
                // The stored name is shown only while a follow-up time is set; otherwise "--" is
                // returned even if a name was assigned.
                if (followUpDateTime.Ticks > 0)
                {
                    result = followUpUserName;
                }
                return result;
            }
            set
            {
                followUpUserName = value;
            }
        }

        /// <summary>
        /// Maps strings like "CHANNEL_WHATSAPP" to a subchannel. Null, empty or shorter than eight
        /// characters gives mail.
        /// </summary>
        public void setSubChannel(string enumString)
        {
            if (String.IsNullOrEmpty(enumString) || enumString.Length < "CHANNEL_".Length)
            {
                UmsSubChannel = EmsChannelSimpleType.mail;
            }
            else
            {
                // The first eight characters are dropped whatever they are, and the rest is
                // lower-cased. "CHANNEL_WHATSAPP" becomes "whatsapp", which must match an enum
                // member name.
                string chanValue = enumString.Remove(0, "CHANNEL_".Length);
                chanValue = chanValue.ToLower();

                EmsChannelSimpleType umsChannel;
                // Unknown names fall back to mail. A numeric remainder such as "3" is accepted by
                // Enum.TryParse as that underlying value.
                if (!Enum.TryParse(chanValue, out umsChannel))
                {
                    UmsSubChannel = EmsChannelSimpleType.mail;
                }
                else
                {
                    UmsSubChannel = umsChannel;
                }
            }
        }

        /// <summary>
        /// The stored channel number is cast to UmsInboundChannels. Only data set processing, fax
        /// and transaction get their own icons here.
        /// </summary>
        protected override Image CheckForSubChanel()
        {
            switch ((UmsInboundChannels) umsChannel)
            {
                case UmsInboundChannels.DataSetProcessing:
                    return Resources.process;
                case UmsInboundChannels.Fax:
                    return Resources.fax;
                case UmsInboundChannels.Transaction:
                    // A set follow-up time selects the resubmission variant of each subchannel
                    // icon. Mail and any unlisted subchannel get the email resubmission icon.
                    if (followUpDateTime.Ticks > 0)
                    {
                        switch (UmsSubChannel)
                        {
                            case EmsChannelSimpleType.chat:
                                return Resources.chat_resubmission;
                            case EmsChannelSimpleType.whatsapp:
                                return Resources.whatsapp_resubmission;
                            case EmsChannelSimpleType.facebook:
                                return Resources.facebook_resubmission;
                            case EmsChannelSimpleType.fax:
                                return Resources.fax_resubmission;
                            case EmsChannelSimpleType.letter:
                                return Resources.document_resubmission;
                            case EmsChannelSimpleType.sms:
                                return Resources.sms_resubmission;
                            case EmsChannelSimpleType.twitter:
                                return Resources.twitter_resubmission;
                            case EmsChannelSimpleType.dataset:
                                return Resources.process_resubmission;
                            default:
                                return Resources.email_resubmission;
                        }
                    }
                    // Without a follow-up time, mail and any unlisted subchannel fall through to
                    // the base icon.
                    switch (UmsSubChannel)
                    {
                        case EmsChannelSimpleType.chat:
                            return Resources.chat;
                        case EmsChannelSimpleType.whatsapp:
                            return Resources.whatsapp;
                        case EmsChannelSimpleType.facebook:
                            return Resources.facebook;
                        case EmsChannelSimpleType.fax:
                            return Resources.fax;
                        case EmsChannelSimpleType.letter:
                            return Resources.document;
                        case EmsChannelSimpleType.sms:
                            return Resources.sms;
                        case EmsChannelSimpleType.twitter:
                            return Resources.twitter;
                        case EmsChannelSimpleType.dataset:
                            return Resources.process;
                        default:
                            return base.CheckForSubChanel();
                    }     
            }

            // Reached for every channel other than the three handled above.
            return base.CheckForSubChanel();
        }
    }
}
