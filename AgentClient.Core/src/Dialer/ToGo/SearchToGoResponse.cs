/*
 * Parses the reply to a to-go search into the request handle, a limit, a day range and a list of
 * SearchToGoEntry objects. The header-based constructor splits the data into nested items and
 * hands each non-empty entry group to Create. Create reads fixed positions for the standing data,
 * the dialer state and the campaign fields. The parameterless constructor gives zeros and an empty
 * list.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    #region SearchToGoResponse

    [PowerMessageAttribute(MessageId = PowerMessageId.SearchToGoResponse)]
    public class SearchToGoResponse : PowerMessage
    {
        #region fields

        private readonly int handle;
        private readonly int limit;
        private readonly int daysRange;
        private readonly List<SearchToGoEntry> searchToGoEntrys;
        #endregion

        public SearchToGoResponse()
            : base(PowerMessageId.SearchToGoResponse)
        {
            handle = 0;
            limit = 0;
            daysRange = 0;
            searchToGoEntrys = new List<SearchToGoEntry>();
        }

        public SearchToGoResponse(PowerHeader header, string data) : base(header)
        {
            // Item 0 holds the handle, item 1 the limit and day range, and item 2 one group per
            // entry. Missing numbers default to zero.
            DataItems dataItems = new DataItems(data, 0, false);
            handle = dataItems[0].GetInt(0);
            limit = dataItems[1][0].GetInt(0);
            daysRange = dataItems[1][1].GetInt(0);
            searchToGoEntrys = new List<SearchToGoEntry>();
            foreach (DataItems dataItem in dataItems[2])
            {
                // An entry that fails to parse is logged and skipped, so the remaining entries
                // still reach the list.
                try
                {
                    if (!dataItem.IsEmpty)
                        SearchToGoEntrys.Add(Create(dataItem));
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
            }
        }

        public static SearchToGoEntry Create(DataItems dataItems)
        {
            // Group 0 is the standing-data record, read at fixed offsets: id at 0, mailing address
            // from 1, differing address from 10, account relationship from 16, then customer
            // number, comment, phone numbers from 22 and the personal flag at 26.
            DataItems entry = dataItems[0];
            int id = entry[0].GetInt();
            MailingAddress address = StandingDataEntryFactory.CreateMailingAddress(entry, 1);
            MailingAddress differingAddress = StandingDataEntryFactory.CreateMailingAddress(entry, 10);
            AccountRelationship accountRelationship = StandingDataEntryFactory.CreateAccountRelationship(entry, 16);

            string customerNumber = entry[20].GetString(string.Empty);
            string comment = entry[21].GetString(string.Empty);
            var phoneNumbers = StandingDataEntryFactory.CreatePhoneNumbers(entry, 22);
            bool personalRecord = entry[26].GetBool(false);

            // A missing state becomes -1 cast to ToGoState. A missing time becomes
            // DateTime.MinValue, which the entry reports as a null LastCallTime.
            var toGoState = (ToGoState) dataItems[1][0].GetInt(-1);
            var lastCallTime = dataItems[1][1].GetDateTime(DateTime.MinValue);

            int campaignId = dataItems[2][0].GetInt(0);
            var editState = (EntryEditState) (dataItems[2][1]).GetInt(0);
            string campaignName = dataItems[2][2].GetString(string.Empty);
            bool campaignActive = dataItems[2][3].GetBool(false);

            // Create reads no mail addresses, so each entry gets an empty collection.
            MailAddresses mailAddresses = new MailAddresses();
            // When this flag is set, the short constructor is used, and the differing address and
            // account relationship parsed above are not passed on.
            if (GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                return new SearchToGoEntry(id, phoneNumbers, mailAddresses, address, customerNumber, comment, personalRecord,
                                           toGoState, lastCallTime, campaignId, editState, campaignName, campaignActive);                
            }

            return new SearchToGoEntry(id, phoneNumbers, mailAddresses, address, differingAddress, customerNumber, comment, accountRelationship, personalRecord,
                                       toGoState, lastCallTime, campaignId, editState, campaignName, campaignActive);
        }

        #region public properties

        public int DaysRange
        {
            get { return daysRange; }
        }

        public int Limit
        {
            get { return limit; }
        }

        public int Handle
        {
            get { return handle; }
        }

        public List<SearchToGoEntry> SearchToGoEntrys
        {
            get { return searchToGoEntrys; }
        }
        #endregion
    }
    #endregion
}
