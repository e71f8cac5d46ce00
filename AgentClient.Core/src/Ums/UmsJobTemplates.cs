/*
 * Parses a template response for one job into a UmsJobConfig. Items 2, 3, 4 and 7 hold the email,
 * fax, SMS and letter message templates, item 8 the email attachment template, item 5 the default
 * name options and address book, and item 6 the letter identifier and field settings; each
 * template is a text and a state code.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
    [PowerMessage(MessageId = PowerMessageId.UmsJobTemplatesResponse)]
    public class UmsJobTemplates : PowerMessage
    {
        private readonly int jobId;
        private readonly string name;
        private readonly UmsJobConfig jobConfig;

        public UmsJobTemplates(PowerHeader header, string data) : base(header)
        {
            var items = new DataItems(data);
            jobId = items[0].GetInt();
            name = items[1].GetString();

            var messageTemplates = new Dictionary<UmsChannelKind, UmsTemplate>();
            messageTemplates.Add(UmsChannelKind.Email, GetEmailTemplate(items[2]));
            messageTemplates.Add(UmsChannelKind.Fax, GetTemplate(items[3]));
            messageTemplates.Add(UmsChannelKind.Sms, GetTemplate(items[4]));
            // The long SMS flag is the third value of the SMS template item.
            var longSms = items[4][2].GetBool(false);
            messageTemplates.Add(UmsChannelKind.Letter, GetTemplate(items[7]));

            var attachmentTemplate = new Dictionary<UmsChannelKind, UmsTemplate>();
            attachmentTemplate.Add(UmsChannelKind.Email, GetTemplate(items[8]));

            var defaultName = items[5][0].GetString();
            var defaultChangeable = items[5][1].GetBool();

            var addressBook = GetUmsAddressBookEntrys(items[5]);
            var letterIdentfier = items[6][0].GetString();
            var addressFieldSetting = GetAddressFieldSetting(items[6]);

            jobConfig = new UmsJobConfig(messageTemplates, attachmentTemplate, letterIdentfier, addressBook, defaultName,
                                         defaultChangeable, addressFieldSetting, longSms);
        }

        private static UmsTemplate GetTemplate(DataItems dataItems)
        {
            return new UmsTemplate(dataItems[0].GetString(), (UmsChannelTemplateStates)dataItems[1].GetInt());
        }

        /// <summary>
        /// Email text carries its subject on the first line: "Hi\r\nBody" gives subject "Hi" and
        /// text "Body", skipping the two line-break characters; text without CRLF is passed whole
        /// to the two-argument constructor.
        /// </summary>
        private static UmsTemplate GetEmailTemplate(DataItems dataItems)
        {
            var mailText = dataItems[0].GetString();
            var state = (UmsChannelTemplateStates)dataItems[1].GetInt();
            UmsTemplate template;
            var lengthLine = mailText.IndexOf("\r\n", StringComparison.Ordinal);
            if (lengthLine < 0) template = new UmsTemplate(mailText, state);
            else
            {
                var subject = mailText.Substring(0, lengthLine);
                template = new UmsTemplate(subject, mailText.Substring(lengthLine + 2), state);
            }
            return template;    
        }

        /// <summary>
        /// Entries come from the third value of item 5; any with Ubound below 4, so fewer than five
        /// values, are skipped, and one short record does not fail the whole response.
        /// </summary>
        private static IList<UmsAddressBookEntry> GetUmsAddressBookEntrys(DataItems dataItems)
        {
            IList<UmsAddressBookEntry> addressBookEntrys = new List<UmsAddressBookEntry>();
            foreach (var item in dataItems[2])
            {
                if (item.Ubound < 4)
                {
                    continue;
                }
                addressBookEntrys.Add(new UmsAddressBookEntry(item[0].GetString(), item[1].GetString(), item[2].GetString(), item[3].GetString(), item[4].GetString()));
            }
            return addressBookEntrys;
        }

        /// <summary>
        /// Field settings start at value 1, since value 0 is the letter identifier, so field n
        /// reads from value n+1 for n from 0 to 9. A field is added only when that value exists and
        /// holds both a minimum and a maximum; others are simply absent from the dictionary.
        /// </summary>
        private static Dictionary<LetterAddressFields, LetterAddressFieldSetting> GetAddressFieldSetting(DataItems dataItems)
        {
            var adressFieldSetting = new Dictionary<LetterAddressFields, LetterAddressFieldSetting>();
            for (var fieldCount = 0; fieldCount <= 9; fieldCount++)
            {
                var i = fieldCount + 1;
                if (i <= dataItems.Ubound && dataItems[i].Ubound >= 1) 
                adressFieldSetting.Add((LetterAddressFields)fieldCount, new LetterAddressFieldSetting(dataItems[i][0].GetInt(), dataItems[i][1].GetInt()));
            }
            return adressFieldSetting;
        }

        public string Name
        {
            get { return name; }
        }

        public int JobId
        {
            get { return jobId; }
        }

        public UmsJobConfig JobConfig
        {
            get { return jobConfig; }
        }

        internal override string GetLogAbleData(string data)
        {
            return base.GetLogAbleData(data).Limit(768);
        }
    }
}
