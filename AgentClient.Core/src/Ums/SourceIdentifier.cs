/*
 * Builds a description of a message source from a dynamic object, reading an email address,
 * signature id and text, uuid, channel, name and two numeric ids in the constructor. The channel
 * string is matched without regard to case; an unmatched or failing value leaves the channel at
 * the enum's default and is logged, not thrown. Only TextModuleContent can be changed after
 * construction.
 */
using System;

namespace AgentClient.Core.Ums
{
    #region usings

    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Logger;

    #endregion

    public class SourceIdentifier
    {
        private readonly string eMailAddress;

        private readonly int textModuleId;

        private ChannelSimpleType channel;

        private readonly string name;

        private readonly int id;

        private readonly int kId;

        /// <summary>
        /// Email, signatureId and signature are read through their Value member, while the other
        /// fields are cast directly. Convert.ToInt32 throws on non-numeric text, so a bad
        /// signatureId, ppid or customerId fails construction, unlike a bad channel.
        /// </summary>
        public SourceIdentifier(dynamic item)
        {
            this.eMailAddress = (string)item.email.Value;
            this.textModuleId = (int)Convert.ToInt32(item.signatureId.Value);
            this.TextModuleContent = (string)item.signature.Value;
            this.Uuid = (string)item.uuid;
            // SetChannel catches its own exceptions, so the name and id reads below still run even
            // when the channel cannot be parsed.
            this.SetChannel(item);
            this.name = (string)item.name;
            this.id = (int)Convert.ToInt32(item.ppid);
            this.kId = (int)Convert.ToInt32(item.customerId);
        }

        public string EMailAddress
        {
            get
            {
                return this.eMailAddress;
            }
        }

        public int TextModuleId
        {
            get
            {
                return this.textModuleId;
            }
        }

        public string Uuid { get; private set; }

        /// <summary>
        /// The only property with a public setter, so callers can replace the signature text later.
        /// </summary>
        public string TextModuleContent { get; set; }

        public ChannelSimpleType Channel
        {
            get
            {
                return this.channel;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
        }

        public int KId
        {
            get
            {
                return this.kId;
            }
        }

        /// <summary>
        /// Lowercases the text and compares it with each known name in turn; for example "SMS"
        /// becomes "sms" and sets Sms. A null channel makes ToLower throw, which the catch logs.
        /// </summary>
        private void SetChannel(dynamic item)
        {
            try
            {
                var channelString = (string)item.channel;

                if (channelString.ToLower().Equals("mail"))
                {
                    this.channel = ChannelSimpleType.Mail;
                }
                if (channelString.ToLower().Equals("fax"))
                {
                    this.channel = ChannelSimpleType.Fax;
                }
                if (channelString.ToLower().Equals("voicemail"))
                {
                    this.channel = ChannelSimpleType.Voicemail;
                }
                if (channelString.ToLower().Equals("ftp"))
                {
                    this.channel = ChannelSimpleType.Ftp;
                }
                if (channelString.ToLower().Equals("sms"))
                {
                    this.channel = ChannelSimpleType.Sms;
                }
                if (channelString.ToLower().Equals("twitter"))
                {
                    this.channel = ChannelSimpleType.Twitter;
                }
                if (channelString.ToLower().Equals("facebook"))
                {
                    this.channel = ChannelSimpleType.Facebook;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }
    }
}
