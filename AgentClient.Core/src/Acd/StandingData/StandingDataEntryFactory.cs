/*
 * Turns parsed DataItems into StandingDataEntry objects for ACD messages that carry standing data.
 * CreateFromUnconventionalString maps a foreign delimiter set to the standard S[1]..S[3] ones,
 * parses the string and hands the records to CreateDictionary. CreateDictionary builds each entry
 * with Create and stores it under its id. The public Create... helpers read fixed runs of fields
 * from an offset, so PhoneBookResponse can reuse them on flat records, and Create uses them on
 * nested groups. The record layout Create expects depends on
 * GlobalConstantValues.IsAsSupportingNewStammdata.
 */
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.StandingData
{
	public static class StandingDataEntryFactory
	{
		/// <summary>Since Miv 5.0, CallAccept and CallSetup messages of the Acd response with a standing data entry.
		/// Here an unconventional character is used to delimit the records and another one to delimit within the records,
		/// which amounts to the necessity of in-advance transformation before using the well established methods to transform to an StandingDataEntry.</summary>
		/// <param name="unconventionalString">Comprises one to 8 records in case of call setup and one record in case of call accepted.</param>
		/// <param name="delimiter1">The suggested field and record delimiting characters.</param>
		/// <param name="delimiter2">The suggested, another field-delimiting character.</param>
		/// <param name="delimiter3">The suggested, another record-delimiting character.</param>
		/// <returns> A Dictionary of standing data entries, containing one to 8 standing data entries.Indexed by the entry ids. At greatest a standing data entry has an Id greater than zero. </returns>
	    public static Dictionary<int, StandingDataEntry> CreateFromUnconventionalString(string unconventionalString, int delimiter1, int delimiter2, int delimiter3)
		{
			// The replacements run in this order, so when delimiter2 or delimiter3 names a
			// standard index, characters from an earlier step are rewritten again; for example,
			// delimiter2 = 1 turns every S[1] from the first step into S[2].
			unconventionalString = unconventionalString.Replace(PowerMessage.S[delimiter1], PowerMessage.S[1]);
			unconventionalString = unconventionalString.Replace(PowerMessage.S[delimiter2], PowerMessage.S[2]);
			unconventionalString = unconventionalString.Replace(PowerMessage.S[delimiter3], PowerMessage.S[3]);
			var dataItems = new DataItems(unconventionalString, 0);
			return CreateDictionary(dataItems);
		}

        public static Dictionary<int, StandingDataEntry> CreateDictionary(IEnumerable<DataItems> dataItems) {
            // Entries without a positive id, or that come back null, are dropped. A repeated id
            // keeps the last record, because the indexer overwrites. The result may be empty.
            Dictionary<int, StandingDataEntry> entrys = new Dictionary<int, StandingDataEntry>();
            foreach(DataItems diEntry in dataItems) {
                StandingDataEntry newEntry = Create(diEntry);
                if(newEntry == null) {
                    continue;
                }
                if(newEntry.Id > 0) {
                    entrys[newEntry.Id] = newEntry;
                }
            }
            return entrys;
        }

        private static StandingDataEntry Create(DataItems dataItems) {
            // Nested record: group 0 holds the id and group 1 the phone numbers. Group 2 holds the
            // mailing address in 0 to 8, the comment at 9 and the customer number at 10, and group
            // 4 holds the personal flag.
            int id = dataItems[0][0].GetInt();
            PhoneNumbers phoneNumbers = CreatePhoneNumbers(dataItems[1]);
            MailingAddress mailingAddress = CreateMailingAddress(dataItems[2]);
            string comment = dataItems[2][9].GetString();
            string customerNumber = dataItems[2][10].GetString();
            bool personalRecord = dataItems[4].GetBool();

            StandingDataEntry entry;
            // New format: four mail addresses in group 3 and no account data. Old format: mails in
            // group 7, the differing account address in group 3 and the account relationship in
            // group 4.
            if (GlobalConstantValues.IsAsSupportingNewStammdata) {
	            MailAddresses mailAddresses = new MailAddresses(new List<string> { dataItems[3][0].GetString(), dataItems[3][1].GetString(), dataItems[3][2].GetString(), dataItems[3][3].GetString() });
                entry = new StandingDataEntry(id, phoneNumbers, mailAddresses, mailingAddress, customerNumber, comment, personalRecord);
            }
            else {
	            MailAddresses mailAddresses = new MailAddresses(new List<string> { dataItems[7][0].GetString(), dataItems[7][1].GetString(), dataItems[7][2].GetString(), dataItems[7][3].GetString() });
                MailingAddress accountMailingAddress = CreateDifferingMailingAddress(dataItems[3]);
                AccountRelationship accountRelationship = CreateAccountRelationship(dataItems[4]);

                entry = new StandingDataEntry(id, phoneNumbers, mailAddresses, mailingAddress,
                    accountMailingAddress, customerNumber, comment, accountRelationship, personalRecord);
            }
            return entry;
        }

		/// <summary>
		/// Reads four consecutive fields from indexOffset: holder, bank name, bank code and
		/// account; offset 16 reads fields 16 to 19.
		/// </summary>
		public static AccountRelationship CreateAccountRelationship(DataItems dataItems, int indexOffset = 0) {
		    var accountRelationship = new AccountRelationship();
            accountRelationship.AccountHolder = dataItems[0 + indexOffset].GetString();
            accountRelationship.BankName = dataItems[1+ indexOffset].GetString();
            accountRelationship.BankCode = dataItems[2+ indexOffset].GetString();
            accountRelationship.Account = dataItems[3+ indexOffset].GetString();
		    return accountRelationship;
		}

		/// <summary>
		/// Reads nine consecutive fields from offset, in the order company, location, department,
		/// last name, first name, street, number, city, zip code, each passed through
		/// GetFirstPartOfTildeSeparatedString; offset 10 reads fields 10 to 18.
		/// </summary>
		public static MailingAddress CreateMailingAddress(DataItems dataItems, int offset = 0) {
            var mailingAddress = new MailingAddress();
            mailingAddress.CompanyName = GetFirstPartOfTildeSeparatedString(dataItems[0+offset].GetString());
            mailingAddress.CompanyLocation = GetFirstPartOfTildeSeparatedString(dataItems[1+offset].GetString());
            mailingAddress.Department = GetFirstPartOfTildeSeparatedString(dataItems[2+offset].GetString());
            mailingAddress.LastName = GetFirstPartOfTildeSeparatedString(dataItems[3+offset].GetString());
            mailingAddress.FirstName = GetFirstPartOfTildeSeparatedString(dataItems[4+offset].GetString());
            mailingAddress.Street = GetFirstPartOfTildeSeparatedString(dataItems[5+offset].GetString());
            mailingAddress.Number = GetFirstPartOfTildeSeparatedString(dataItems[6+offset].GetString());
            mailingAddress.CityName = GetFirstPartOfTildeSeparatedString(dataItems[7+offset].GetString());
            mailingAddress.ZipCode = GetFirstPartOfTildeSeparatedString(dataItems[8+offset].GetString());
		    return mailingAddress;
		}

		/// <summary>
		/// Delegates to the static helper on NewCallContext so every standing data field here goes
		/// through the same splitting rule.
		/// </summary>
		private static string GetFirstPartOfTildeSeparatedString(string joinedString) {
            return AgentClient.Core.Dialer.ToGo.NewCallContext.GetFirstPartOfTildeSeparatedString(joinedString);
        }

		/// <summary>
		/// Works like CreateMailingAddress but on a six-field layout without company, location and
		/// department, which keep MailingAddress's defaults; offset 0 reads fields 0 to 5.
		/// </summary>
		public static MailingAddress CreateDifferingMailingAddress(DataItems dataItems, int offset = 0) {
            var mailingAddress = new MailingAddress();
            mailingAddress.LastName = GetFirstPartOfTildeSeparatedString(dataItems[0+offset].GetString());
            mailingAddress.FirstName = GetFirstPartOfTildeSeparatedString(dataItems[1+offset].GetString());
            mailingAddress.Street = GetFirstPartOfTildeSeparatedString(dataItems[2+offset].GetString());
            mailingAddress.Number = GetFirstPartOfTildeSeparatedString(dataItems[3+offset].GetString());
            mailingAddress.CityName = GetFirstPartOfTildeSeparatedString(dataItems[4+offset].GetString());
            mailingAddress.ZipCode = GetFirstPartOfTildeSeparatedString(dataItems[5+offset].GetString());
            return mailingAddress;
		}

		/// <summary>
		/// Four consecutive fields from indexOffset become Number1 to Number4; offset 22 reads
		/// fields 22 to 25.
		/// </summary>
		public static PhoneNumbers CreatePhoneNumbers(DataItems dataItems, int indexOffset = 0) {
            var phoneNumbers = new PhoneNumbers();
            phoneNumbers.Number1 = dataItems[0 + indexOffset].GetString();
            phoneNumbers.Number2 = dataItems[1 + indexOffset].GetString();
            phoneNumbers.Number3 = dataItems[2 + indexOffset].GetString();
            phoneNumbers.Number4 = dataItems[3 + indexOffset].GetString();
            return phoneNumbers;
        }
	}
}
