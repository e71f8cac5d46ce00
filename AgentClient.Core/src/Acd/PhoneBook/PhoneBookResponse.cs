/*
 * Parses a phone book search response into its tag, start index, available count and a list of
 * standing data entries. The constructor picks the layout from the header's ServerInterfaceId: the
 * older flat record format below 22, the nested Miv22 format from 22 on. Records too short for
 * their layout are skipped rather than failing the whole response. PhoneBookController routes the
 * finished response to its events by Tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.PhoneBook
{
	[PowerMessage(MessageId = PowerMessageId.PhonebookResponse)]
	public class PhoneBookResponse : PowerMessage
	{
		private readonly List<StandingDataEntry> entrys;

		public PhoneBookResponse(PowerHeader header, string data)
			: base(header)
		{
			entrys = new List<StandingDataEntry>();
			// For example, interface id 21 uses DecodeDataOld, while 22 and above use
			// DecodeDataMiv22.
			if (header.ServerInterfaceId < 22)
			{
				DecodeDataOld(data);
			}
			else
			{
				DecodeDataMiv22(data);
			}
		}

		private void DecodeDataMiv22(string data)
		{
			// Miv22 layout: item 0 holds tag, start index and available count, and item 1 holds
			// one nested item per entry.
			var items = new DataItems(data, 0);
			var headerItem = items[0];
			var body = items[1];
			Tag = headerItem[0 ].GetString();
			StartIndex = headerItem[1 ].GetInt();
			Available = headerItem[2 ].GetInt();
			foreach (DataItems entryData in body)
			{
				// Entries with fewer than 6 items are ignored.
				if (entryData.Count < 6)
				{
					continue;
				}
				StandingDataEntry entry = CreateStandingDataEntryMiv22(entryData);
				entrys.Add(entry);
			}
		}

		private void DecodeDataOld(string data)
		{
			// Old layout: splitting on S[3] gives the header in part 0 and the records in part 1,
			// and only these two parts are read. Inside the records, S[1] is rewritten to S[3]
			// before parsing.
			string[] parts = data.Split(new char[]
			{
				S[3]
			});
			var items = new DataItems(parts[0], 0);
			Tag = items[0].GetString();
			StartIndex = items[1].GetInt();
			Available = items[2].GetInt();
			items = new DataItems(parts[1].Replace(S[1], S[3]), 1);
			foreach (DataItems rs in items)
			{
				// Records with fewer than 26 fields are skipped.
				if (rs.Count < 26)
				{
					continue;
				}
				StandingDataEntry entry = CreateStandingDataEntry(rs);

				entrys.Add(entry);
			}
		}

		/// <summary>
		/// Reads the entry id, a phone number list, and a nested address group whose indices 0 to 8
		/// form the mailing address while 9 and 10 hold comment and customer number. It then reads
		/// a mail address list and the personal flag. Entries in this format carry no account data.
		/// </summary>
		private static StandingDataEntry CreateStandingDataEntryMiv22(DataItems dataItems) {
		    var id = dataItems[0].GetInt();
            var phoneNumbers = new PhoneNumbers(dataItems[1].GetStringList());
		    var companyName = dataItems[2][0].GetString();
		    var companyLocation = dataItems[2][1].GetString();
		    var department = dataItems[2][2].GetString();
		    var lastName = dataItems[2][3].GetString();
		    var firstName = dataItems[2][4].GetString();
		    var street = dataItems[2][5].GetString();
		    var number= dataItems[2][6].GetString();
		    var cityName = dataItems[2][7].GetString();
		    var zipCode = dataItems[2][8].GetString();
            var mailingAddress = new MailingAddress(lastName, firstName, street, number,
															cityName, zipCode, companyName, companyLocation, department);
            var comment = dataItems[2][9].GetString();
		    var customerNumber = dataItems[2][10].GetString();
	        var mailAddresses = new MailAddresses(dataItems[3].GetStringList());
            var personalRecord = dataItems[4].GetBool();
            StandingDataEntry entry = new StandingDataEntry(id, phoneNumbers, mailAddresses, mailingAddress,
				customerNumber, comment, personalRecord);
		    return entry;
		}

        /// <summary>
        /// Flat positions: 0 is the id, the mailing address starts at 1, the account mailing
        /// address at 10 and the account relationship at 16. Then come the comment at 20, the
        /// customer number at 21, phone numbers at 22 to 25, the personal flag at 26 and four mail
        /// addresses at 27 to 30.
        /// </summary>
        private static StandingDataEntry CreateStandingDataEntry(DataItems dataItems) { 
			int index = dataItems[0].GetInt();
            var mailingAddress = StandingDataEntryFactory.CreateMailingAddress(dataItems, 1);
            var accountMailingAddress = StandingDataEntryFactory.CreateMailingAddress(dataItems, 10);
            var accountRelationship = StandingDataEntryFactory.CreateAccountRelationship(dataItems, 16);
            string comment = dataItems[20].GetString();
            string customerNumber = dataItems[21].GetString();
            var phoneNumbers = StandingDataEntryFactory.CreatePhoneNumbers(dataItems, 22);
            bool personalRecord = dataItems[26].GetBool();
            var mailAddresses = new MailAddresses(new List<string> { dataItems[27].GetString(), dataItems[28].GetString(), dataItems[29].GetString(), dataItems[30].GetString() });
            return new StandingDataEntry(index, phoneNumbers, mailAddresses, mailingAddress,
                                                  accountMailingAddress, customerNumber, comment, accountRelationship, personalRecord);
        }

        public int StartIndex { get; private set; }

		public int Available { get; private set; }

		public string Tag { get; private set; }

		public List<StandingDataEntry> Entrys
		{
			get
			{
				return entrys;
			}
		}
	}
}
