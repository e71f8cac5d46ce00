using System;
using System.Collections.Generic;
using System.Drawing;
using static AgentClient.Core.Acd.PhoneBook.SearchCriteria;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;


namespace AgentClient.Core.Acd.StandingData
{
    /// <summary>
    /// Represents the static prefixes for the JSON communication.
    /// </summary>
    public static class StandingDataJsonConverter
    {
        /// <summary>
        /// Representation string for the ID.
        /// </summary>
        private const string Id = "Id";

        /// <summary>
        /// Representation string for the customer number.
        /// </summary>
        private const string CustomerNumber = "CustomerNumber";

        /// <summary>
        /// Representation string for the comment.
        /// </summary>
        private const string Comment = "Comment";

        /// <summary>
        /// Representation string for the personal record marker.
        /// </summary>
        private const string Personal = "Personal";

        /// <summary>
        /// Representation string for phone number 1.
        /// </summary>
        private const string PhoneNumber1 = "PhoneNumber1";

        /// <summary>
        /// Representation string for phone number 2.
        /// </summary>
        private const string PhoneNumber2 = "PhoneNumber2";

        /// <summary>
        /// Representation string for phone number 3.
        /// </summary>
        private const string PhoneNumber3 = "PhoneNumber3";

        /// <summary>
        /// Representation string for phone number 4.
        /// </summary>
        private const string PhoneNumber4 = "PhoneNumber4";

        /// <summary>
        /// Representation string for the company name.
        /// </summary>
        private const string CompanyName = "CompanyName";

        /// <summary>
        /// Representation string for the company location.
        /// </summary>
        private const string CompanyLocation = "CompanyLocation";

        /// <summary>
        /// Representation string for the department of the company.
        /// </summary>
        private const string Department = "Department";

        /// <summary>
        /// Representation string for the last name of the contact.
        /// </summary>
        private const string LastName = "LastName";

        /// <summary>
        /// Representation string for the first name of the contact.
        /// </summary>
        private const string FirstName = "FirstName";

        /// <summary>
        /// Representation string for the street of the contact.
        /// </summary>
        private const string Street = "Street";

        /// <summary>
        /// Representation string for the house number of the contact.
        /// </summary>
        private const string HouseNumber = "HouseNumber";

        /// <summary>
        /// Representation string for the city name of the contact.
        /// </summary>
        private const string CityName = "CityName";

        /// <summary>
        /// Representation string for the zip code of the contact.
        /// </summary>
        private const string ZipCode = "ZipCode";

        /// <summary>
        /// Converts a StandingDataEntry into a JSON object.
        /// </summary>
        /// <param name="data">The data the JSON object is required for.</param>
        /// <returns>The generated JSON object.</returns>
        public static Dictionary<string, object> ConvertToJson(StandingDataEntry data)
        {
            // Keys are the private constants below and must match the ones
            // SetStandingDataEntryValue reads, or values are lost on the way back. Mail addresses,
            // the differing address and the account relationship are never written.
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add(Id, data.Id);
            result.Add(CustomerNumber, data.CustomerNumber);
            result.Add(Comment, data.Comment);
            result.Add(Personal, data.PersonalRecord);
            // PhoneNumbers is indexed from 1 to 4 here, not from 0.
            result.Add(PhoneNumber1, data.PhoneNumbers[1]);
            result.Add(PhoneNumber2, data.PhoneNumbers[2]);
            result.Add(PhoneNumber3, data.PhoneNumbers[3]);
            result.Add(PhoneNumber4, data.PhoneNumbers[4]);
            result.Add(CompanyName, data.Address.CompanyName);
            result.Add(CompanyLocation, data.Address.CompanyLocation);
            result.Add(Department, data.Address.Department);
            result.Add(LastName, data.Address.LastName);
            result.Add(FirstName, data.Address.FirstName);
            result.Add(Street, data.Address.Street);
            // Written from Address.HouseNumber but read back into Address.Number; both must refer
            // to the same value for a round trip.
            result.Add(HouseNumber, data.Address.HouseNumber);
            result.Add(CityName, data.Address.CityName);
            result.Add(ZipCode, data.Address.ZipCode);
            return result;
        }

        /// <summary>
        /// Converts a JSON object into a standing data object.
        /// </summary>
        /// <param name="jsonObject">The JSON object to be converted.</param>
        /// <returns>The standing data.</returns>
        public static StandingDataEntry ConvertToStandingData (Dictionary<string, object> jsonObject)
        {
            // Starts from the defaults of the parameterless constructor, so keys absent from the
            // input keep empty strings, id 0 and a global record.
            StandingDataEntry result = new StandingDataEntry();
            CopyToStandingDataEntry(jsonObject, result);
            return result;
        }

        /// <summary>
        /// Copies the values of a JSON object into a standing data object.
        /// </summary>
        /// <param name="sourceJsonObject">The JSON object to be converted.</param>
        /// <param name="destinationData">The data to be changed by the converted JSON object.</param>
        public static void CopyToStandingDataEntry(Dictionary<string, object> sourceJsonObject, StandingDataEntry destinationData)
        {
            // Applies keys in dictionary order; unknown keys are ignored, and a later
            // duplicate-free dictionary cannot override a value twice.
            foreach (KeyValuePair<string, object> entry in sourceJsonObject)
                SetStandingDataEntryValue(entry.Key, entry.Value, destinationData);
        }

        /// <summary>
        /// Sets a single JSON parameter on a standing data object.
        /// </summary>
        /// <param name="parameter">The parameter from the JSON object to be converted.</param>
        /// <param name="value">The value to be set for the converted parameter.</param>
        /// <param name="destinationData">The data to be changed by the converted JSON object.</param>
        public static void SetStandingDataEntryValue(string parameter, object value, StandingDataEntry destinationData)
        {
            // Id and Personal are hard casts and throw on a null or on a boxed type other than int
            // or bool, such as the long a JSON parser can produce. All other fields call ToString
            // and throw on a null value.
            switch (parameter)
            {
                case Id:
                    destinationData.Id = (int)value;
                    break;

                case CustomerNumber:
                    destinationData.CustomerNumber = value.ToString();
                    break;

                case Comment:
                    destinationData.Comment = value.ToString();
                    break;

                case Personal:
                    destinationData.PersonalRecord = (bool)value;
                    break;

                case PhoneNumber1:
                    destinationData.PhoneNumbers[1] = value.ToString();
                    break;

                case PhoneNumber2:
                    destinationData.PhoneNumbers[2] = value.ToString();
                    break;

                case PhoneNumber3:
                    destinationData.PhoneNumbers[3] = value.ToString();
                    break;

                case PhoneNumber4:
                    destinationData.PhoneNumbers[4] = value.ToString();
                    break;

                case CompanyName:
                    destinationData.Address.CompanyName = value.ToString();
                    break;

                case CompanyLocation:
                    destinationData.Address.CompanyLocation = value.ToString();
                    break;

                case Department:
                    destinationData.Address.Department = value.ToString();
                    break;

                case LastName:
                    destinationData.Address.LastName = value.ToString();
                    break;

                case FirstName:
                    destinationData.Address.FirstName = value.ToString();
                    break;

                case Street:
                    destinationData.Address.Street = value.ToString();
                    break;

                case HouseNumber:
                    destinationData.Address.Number = value.ToString();
                    break;

                case CityName:
                    destinationData.Address.CityName = value.ToString();
                    break;

                case ZipCode:
                    destinationData.Address.ZipCode = value.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Server reply to an add request; item 0 lets the client match it to its request's
    /// transaction, item 1 is the id the server assigned.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdStandingDataAddResponse)]
    public class StandingDataAddResponse : PowerMessage
    {
        private readonly int requestTransactionId;
        private readonly int standingDataId;

        public StandingDataAddResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems items = new DataItems(data, 0, false);

            requestTransactionId = items[0].GetInt();
            standingDataId = items[1].GetInt();
        }

        public int StandingDataId
        {
            get { return standingDataId; }
        }

        public int RequestTransactionId
        {
            get { return requestTransactionId; }
        }
    }

    /// <summary>
    /// Sent without a callback; the result arrives separately as StandingDataAddResponse.
    /// </summary>
    internal class AddStandingData : EditStandingData
    {
        public AddStandingData(GetId agentId, StandingDataEntry entry)
            : base(PowerMessageId.AcdStandingDataAddRequest, agentId, entry)
        { }

        protected override string CommandParameter
        {
            // Layout: directory type, separator S[1], then the joined field list. The entry id is
            // not sent because the server assigns it.
            get { return GetDirectoryType() + PowerMessage.S[1] + GetJoinedEntryValues(); }
        }
    }

    internal class DeleteStandingData : Command
    {
        private readonly StandingDataEntry entry;

        public DeleteStandingData(GetId agentId, StandingDataEntry entry, AsyncCallback callback)
            : base(PowerMessageId.AcdStandingDataDelete, agentId, callback)
        {
            this.entry = entry;
        }

        protected override string CommandParameter
        {
            // Only the id is sent; "d" formats it as plain decimal digits.
            get { return entry.Id.ToString("d"); }
        }

        public StandingDataEntry Entry
        {
            get { return entry; }
        }
    }

    /// <summary>
    /// Shared base for add and update commands; both send the same field list built by
    /// GetJoinedEntryValues.
    /// </summary>
    internal abstract class EditStandingData : Command
    {
        private readonly StandingDataEntry entry;

        protected EditStandingData(PowerMessageId messageId, GetId agentId, StandingDataEntry entry, AsyncCallback callback)
            : base(messageId, agentId, callback)
        {
            this.entry = entry;
        }
        protected EditStandingData(PowerMessageId messageId, GetId agentId, StandingDataEntry entry)
            : base(messageId, agentId)
        {
            this.entry = entry;
        }

        public StandingDataEntry Entry
        {
            get { return entry; }
        }

        protected string GetDirectoryType()
        {
            // Sends the numeric value of the phone book type, not its name, because of the "d"
            // format.
            return entry.PersonalRecord ? PhoneBookType.Personal.ToString("d") : PhoneBookType.Global.ToString("d");
        }

        /// <summary>
        /// Builds name/value pairs: each criterion name and its value are separated by S[3], and
        /// the pairs are separated by S[2]. Every name and value goes through
        /// OutgoingMessage.Convert before joining, so the separators in the result only come from
        /// this method.
        /// </summary>
        protected string GetJoinedEntryValues()
        {
            char controlToken = PowerMessage.S[3];
            char entryToken = PowerMessage.S[2];

            // The criterion names come from the SearchCriterion enum member names, so renaming one
            // of them changes what goes out on the wire.
            string result = OutgoingMessage.Convert(SearchCriterion.Nachname.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.LastName) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Vorname.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.FirstName) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Firma.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.CompanyName) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Standort.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.CompanyLocation) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Abteilung.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.Department) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Strasse.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.Street) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Nummer.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.Number) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.PLZ.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.ZipCode) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Ort.ToString()) + controlToken + OutgoingMessage.Convert(entry.Address.CityName) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Kundennummer.ToString()) + controlToken + OutgoingMessage.Convert(entry.CustomerNumber) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Bemerkung.ToString()) + controlToken + OutgoingMessage.Convert(entry.Comment) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Telefonnummer1.ToString()) + controlToken + OutgoingMessage.Convert(entry.PhoneNumbers.Number1) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Telefonnummer2.ToString()) + controlToken + OutgoingMessage.Convert(entry.PhoneNumbers.Number2) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Telefonnummer3.ToString()) + controlToken + OutgoingMessage.Convert(entry.PhoneNumbers.Number3) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Telefonnummer4.ToString()) + controlToken + OutgoingMessage.Convert(entry.PhoneNumbers.Number4) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Email1.ToString()) + controlToken + OutgoingMessage.Convert(entry.MailAddress1) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Email2.ToString()) + controlToken + OutgoingMessage.Convert(entry.MailAddress2) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Email3.ToString()) + controlToken + OutgoingMessage.Convert(entry.MailAddress3) +
                   entryToken + OutgoingMessage.Convert(SearchCriterion.Email4.ToString()) + controlToken + OutgoingMessage.Convert(entry.MailAddress4);
            return result;
        }
    }

    /// <summary>
    /// Unlike AddStandingData, this sends the existing entry id in front of the field list, so the
    /// entry must already have a server id.
    /// </summary>
    internal class UpdateStandingData : EditStandingData
    {
        public UpdateStandingData(GetId agentId, StandingDataEntry entry, AsyncCallback callback) 
            : base(PowerMessageId.AcdStandingDataUpdate, agentId, entry, callback)
        { }

        protected override string CommandParameter
        {
            // Layout: entry id, separator S[1], then the joined field list.
            get { return Entry.Id.ToString("d") + PowerMessage.S[1] + GetJoinedEntryValues(); }
        }
    }

    /// <summary>
    /// This class models the standing data configuration.
    /// </summary>
    public class StandingDataConfiguration
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataConfiguration"/> class.
        /// </summary>
        public StandingDataConfiguration()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataConfiguration" /> class.
        /// </summary>
        /// <param name="visible">Determines whether the standing data should be visible.</param>
        /// <param name="editable"> Determines whether the standing data should be editable.</param>
        /// <param name="addable">Determines whether the standing data should be addable.</param>
        /// <param name="favouredDirectory">Determines which standing data directory is favoured.</param>
        public StandingDataConfiguration(bool visible, bool editable, bool addable, int favouredDirectory)
        {
            Visible = visible;
            Editable = editable;
            Addable = addable;
            FavouredDirectory = favouredDirectory;
        }
        #endregion

        #region public Properties
        /// <summary>
        /// Gets a value indicating whether the standing data should be visible.
        /// </summary>
        public bool Visible { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the standing data should be editable.
        /// </summary>
        public bool Editable { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the standing data should be addable.
        /// </summary>
        public bool Addable { get; private set; }

        /// <summary>
        /// Gets a value indicating which standing data directory is favoured.
        /// </summary>
        public int FavouredDirectory { get; private set; }
        #endregion
    }

    /// <summary>
    /// Represents an entry for the standing data database of this agent.
    /// </summary>
    [Serializable]
    public class StandingDataEntry : IEquatable<StandingDataEntry>
    {
        #region fields
        /// <summary>
        /// The ID of this entry.
        /// </summary>
        private int id;

        /// <summary>
        /// Holds all phone numbers.
        /// </summary>
        private PhoneNumbers phoneNumbers;

        /// <summary>
        /// Holds all mail addresses.
        /// </summary>
        private MailAddresses mailAddresses;

        /// <summary>
        /// Holds data for this specific address.
        /// </summary>
        private MailingAddress address;

        /// <summary>
        /// Holds data for the differing address.
        /// </summary>
        private MailingAddress differingAddress;

        /// <summary>
        /// The customer number of this contact.
        /// </summary>
        private string customerNumber;

        /// <summary>
        /// Comments about this contact.
        /// </summary>
        private string comment;

        /// <summary>
        /// Data about the account relationship to this contact.
        /// </summary>
        private AccountRelationship accountRelationship;

        /// <summary>
        /// Marker if this contact is a personal record.
        /// </summary>
        private bool personalRecord;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataEntry" /> class.
        /// </summary>
        public StandingDataEntry()
        {
            // Sets every reference field to a fresh object or an empty string, so members that
            // dereference them do not hit null.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataEntry"/> class.
        /// </summary>
        /// <param name="phoneNumber1">The phone number to create the entry with.</param>
        public StandingDataEntry(string phoneNumber1)
        {
            Init();
            phoneNumbers.Number1 = phoneNumber1;
        }

        /// <summary>
        /// Does all the default initializing.
        /// </summary>
        private void Init()
        {
            // An id of 0 marks the entry as not yet stored; see IsNew.
            id = 0;
            phoneNumbers = new PhoneNumbers();
            mailAddresses = new MailAddresses();
            address = new MailingAddress();
            differingAddress = new MailingAddress();
            customerNumber = string.Empty;
            comment = string.Empty;
            accountRelationship = new AccountRelationship();
            personalRecord = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataEntry" /> class.
        /// </summary>
        /// <param name="id">The ID of the entry.</param>
        /// <param name="phoneNumbers">The phone numbers matching the address.</param>
        /// <param name="mailAddresses">The mail addresses matching the address.</param>
        /// <param name="address">The address data of the entry.</param>
        /// <param name="customerNumber">The customer number of the entry.</param>
        /// <param name="comment">The comment about the entry.</param>
        /// <param name="personalRecord">Marker, if the entry is a personal record.</param>
        public StandingDataEntry(int id, PhoneNumbers phoneNumbers, MailAddresses mailAddresses, MailingAddress address, string customerNumber, string comment, bool personalRecord)
        {
            // Unlike Init, this keeps the arguments as given, including null, and leaves
            // differingAddress and accountRelationship null. IsEmpty and the display properties
            // then throw.
            this.id = id;
            this.phoneNumbers = phoneNumbers;
            this.mailAddresses = mailAddresses;
            this.address = address;
            this.customerNumber = customerNumber;
            this.comment = comment;
            this.personalRecord = personalRecord;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandingDataEntry" /> class.
        /// </summary>
        /// <param name="id">The ID of the entry.</param>
        /// <param name="phoneNumbers">The phone numbers matching the address.</param>
        /// <param name="mailAddresses">The mail addresses matching the address.</param>
        /// <param name="address">The address data of the entry.</param>
        /// <param name="differingAddress">The differing address data of the entry.</param>
        /// <param name="customerNumber">The customer number of the entry.</param>
        /// <param name="comment">The comment about the entry.</param>
        /// <param name="accountRelationship">The account relationship data of the entry.</param>
        /// <param name="personalRecord">Marker, if the entry is a personal record.</param>
        public StandingDataEntry(int id, PhoneNumbers phoneNumbers, MailAddresses mailAddresses, MailingAddress address, MailingAddress differingAddress, string customerNumber, string comment, AccountRelationship accountRelationship, bool personalRecord)
            : this(id, phoneNumbers, mailAddresses, address, customerNumber, comment, personalRecord)
        {
            this.differingAddress = differingAddress;
            this.accountRelationship = accountRelationship;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Checks if the contact contains a given phone number.
        /// </summary>
        /// <param name="phoneNumber">The phone number to search for.</param>
        /// <returns>True, if the entry contains a phone number that matches the given one regardless of format.</returns>
        public bool ContainsPhoneNumber(string phoneNumber)
        {
            return phoneNumbers.ContainsPhoneNumber(phoneNumber);
        }

        /// <summary>
        /// Checks if the contact contains any phone number.
        /// </summary>
        /// <returns>True, if the entry contains phone number.</returns>
        public bool ContainsAnyPhoneNumber()
        {
            // An entry whose numbers are all null or empty counts as having no phone number.
            foreach (string number in PhoneNumbers.Numbers)
                if (!string.IsNullOrEmpty(number))
                    return true;
            return false;
        }

        /// <summary>
        /// Checks if the contact contains a given MailAddress.
        /// </summary>
        /// <param name="mailAddress">The MailAddress to search for.</param>
        /// <returns>True, if the entry contains a mail address that matches the given one.</returns>
        public bool ContainsMailAddress(string mailAddress)
        {
            return mailAddresses.ContainsMailAddress(mailAddress);
        }
        #endregion

        #region public properties
        /// <summary>
        /// Provides data about the phone numbers.
        /// </summary>
        public PhoneNumbers PhoneNumbers
        {
            get { return phoneNumbers; }
        }

        /// <summary>
        /// Provides data about the mail addresses.
        /// </summary>
        [UsedImplicitly]
        public MailAddresses MailAddresses
        {
            get { return mailAddresses; }
        }

        /// <summary>
        /// The first phone number.
        /// </summary>
        public string Number1
        {
            get { return phoneNumbers.Number1; }
            set { phoneNumbers.Number1 = value; }
        }

        /// <summary>
        /// The second phone number.
        /// </summary>
        public string Number2
        {
            get { return phoneNumbers.Number2; }
            set { phoneNumbers.Number2 = value; }
        }

        /// <summary>
        /// The third phone number.
        /// </summary>
        public string Number3
        {
            get { return phoneNumbers.Number3; }
            set { phoneNumbers.Number3 = value; }
        }

        /// <summary>
        /// The forth phone number.
        /// </summary>
        public string Number4
        {
            get { return phoneNumbers.Number4; }
            set { phoneNumbers.Number4 = value; }
        }

        /// <summary>
        /// The first mail address.
        /// </summary>
        public string MailAddress1
        {
            get { return mailAddresses.MailAddress1; }
            set { mailAddresses.MailAddress1 = value; }
        }

        /// <summary>
        /// The second mail address.
        /// </summary>
        public string MailAddress2
        {
            get { return mailAddresses.MailAddress2; }
            set { mailAddresses.MailAddress2 = value; }
        }

        /// <summary>
        /// The third mail address.
        /// </summary>
        public string MailAddress3
        {
            get { return mailAddresses.MailAddress3; }
            set { mailAddresses.MailAddress3 = value; }
        }

        /// <summary>
        /// The forth mail address.
        /// </summary>
        public string MailAddress4
        {
            get { return mailAddresses.MailAddress4; }
            set { mailAddresses.MailAddress4 = value; }
        }

        /// <summary>
        /// Returns a value indicating whether the entry is new or already existing in the database.
        /// </summary>
        public bool IsNew
        {
            // Relies on the server never assigning id 0 to a stored entry.
            get { return id == 0; }
        }

        /// <summary>
        /// The ID of this entry.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
        
        /// <summary>
        /// The address data.
        /// </summary>
        public MailingAddress Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        /// <summary>
        /// The differing address.
        /// </summary>
        public MailingAddress DifferingAddress
        {
            get
            {
                return differingAddress;
            }

            set
            {
                differingAddress = value;
            }
        }

        /// <summary>
        /// The customer number of the contact.
        /// </summary>
        [UsedImplicitly]
        public string CustomerNumber
        {
            get
            {
                return customerNumber;
            }

            set
            {
                customerNumber = value;
            }
        }

        /// <summary>
        /// The comment about the contact.
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// The account relationship data.
        /// </summary>
        public AccountRelationship AccountRelationship
        {
            get
            {
                return accountRelationship;
            }

            set
            {
                accountRelationship = value;
            }
        }

        /// <summary>
        /// Marker, if the entry is a personal record.
        /// </summary>
        public bool PersonalRecord
        {
            get
            {
                return personalRecord;
            }

            set
            {
                personalRecord = value;
            }
        }

        /// <summary>
        /// The image of the type of the phonebook.
        /// </summary>
        [UsedImplicitly]
        public Image PersonalRecordImage
        {
            get { return (personalRecord) ? AgentClient.Core.Properties.Resources.PhonebookPersonal31x18 : AgentClient.Core.Properties.Resources.PhonebookGlobal31x18; }
        }

        /// <summary>
        /// The full name of the contact.
        /// </summary>
        [UsedImplicitly]
        public string NameString
        {
            get
            {
                // Both names empty gives an empty string rather than a placeholder pair.
                if (string.IsNullOrEmpty(address.LastName) && string.IsNullOrEmpty(address.FirstName)) return string.Empty;
                // Placeholders such as "[kein Nachname]" are display text shown to the agent.
                if (string.IsNullOrEmpty(address.LastName)) return $"[kein Nachname], {address.FirstName}".Trim();
                if (string.IsNullOrEmpty(address.FirstName)) return $"{address.LastName}, [kein Vorname]".Trim();
                return $"{address.LastName}, {address.FirstName}".Trim();
            }
        }

        /// <summary>
        /// The postal address of the contact.
        /// </summary>
        [UsedImplicitly]
        public string AddressString
        {
            get
            {
                // Without a street, only zip code and city are shown, trimmed so that a missing
                // zip leaves no leading space.
                if (string.IsNullOrEmpty(address.StreetAndNumber)) return $"{address.ZipCode} {address.CityName}".Trim();
                return $"{address.StreetAndNumber}, {address.ZipCode} {address.CityName}".Trim();
            }
        }

        /// <summary>
        /// The company data of the contact.
        /// </summary>
        [UsedImplicitly]
        public string CompanyString
        {
            get
            {
                // Covers all eight combinations of empty name, department and location; each
                // missing part except the all-empty case gets a display placeholder, keeping three
                // comma-separated slots.
                if (string.IsNullOrEmpty(address.CompanyName) && string.IsNullOrEmpty(address.Department) && string.IsNullOrEmpty(address.CompanyLocation)) return string.Empty;
                if (string.IsNullOrEmpty(address.CompanyName) && string.IsNullOrEmpty(address.Department)) return $"[kein Name], [keine Abteilung], {address.CompanyLocation}";
                if (string.IsNullOrEmpty(address.CompanyName) && string.IsNullOrEmpty(address.CompanyLocation)) return $"[kein Name], {address.Department}, [kein Ort]";
                if (string.IsNullOrEmpty(address.Department) && string.IsNullOrEmpty(address.CompanyLocation)) return $"{address.CompanyName}, [keine Abteilung], [kein Ort]";
                if (string.IsNullOrEmpty(address.CompanyName)) return $"[kein Name], {address.Department}, {address.CompanyLocation}";
                if (string.IsNullOrEmpty(address.Department)) return $"{address.CompanyName}, [keine Abteilung], {address.CompanyLocation}";
                if (string.IsNullOrEmpty(address.CompanyLocation)) return $"{address.CompanyName}, {address.Department}, [kein Ort]";
                return $"{address.CompanyName}, {address.Department}, {address.CompanyLocation}";
            }
        }

        /// <summary>
        /// The last name of the contact.
        /// </summary>
        public string LastName
        {
            get { return address.LastName; }
            set { address.LastName = value; }
        }

        /// <summary>
        /// The first name of the contact.
        /// </summary>
        public string FirstName
        {
            get { return address.FirstName; }
            set { address.FirstName = value; }
        }

        /// <summary>
        /// The company location of the contact.
        /// </summary>
        public string CompanyLocation
        {
            get { return address.CompanyLocation; }
            set { address.CompanyLocation = value; }
        }

        /// <summary>
        /// The department of the contact.
        /// </summary>
        public string Department
        {
            get { return address.Department; }
            set { address.Department = value; }
        }

        /// <summary>
        /// The street of the contact.
        /// </summary>
        public string Street
        {
            get { return address.Street; }
            set { address.Street = value; }
        }

        /// <summary>
        /// The number of the contact.
        /// </summary>
        public string Number
        {
            get { return address.Number; }
            set { address.Number = value; }
        }

        /// <summary>
        /// The zip code of the contact.
        /// </summary>
        public string ZipCode
        {
            get { return address.ZipCode; }
            set { address.ZipCode = value; }
        }

        /// <summary>
        /// The city name of the contact.
        /// </summary>
        public string CityName
        {
            get { return address.CityName; }
            set { address.CityName = value; }
        }

        /// <summary>
        /// All phone numbers joined into one comma separated string.
        /// </summary>
        [UsedImplicitly]
        public string JoinedPhoneNumbers
        {
            get
            {
                string joinedNumbers = string.Empty;

                foreach (string number in phoneNumbers.Numbers)
                {
                    // Throws if a number is null, because Trim is called on it. Blank or
                    // whitespace-only numbers are skipped.
                    if (number.Trim().Length <= 0)
                        continue;

                    // The separator is added only between non-empty items, so there is no leading
                    // or trailing comma.
                    if (joinedNumbers.Length > 0)
                        joinedNumbers += ", ";
                    joinedNumbers += number;
                }

                return joinedNumbers;
            }
        }

        /// <summary>
        /// All mail addresses joined into one comma separated string.
        /// </summary>
        [UsedImplicitly]
        public string JoinedMailAddresses
        {
            get
            {
                string joinedAddresses = string.Empty;

                foreach (string address in mailAddresses.Addresses)
                {
                    // Same rule as the phone numbers: a null address throws, and blanks are
                    // skipped.
                    if (address.Trim().Length <= 0)
                        continue;

                    if (joinedAddresses.Length > 0)
                        joinedAddresses += ", ";
                    joinedAddresses += address;
                }

                return joinedAddresses;
            }
        }

        /// <summary>
        /// The name of the company.
        /// </summary>
        public string CompanyName
        {
            // Only this accessor guards against a null address; the other address shortcuts throw
            // in that case.
            get { return address != null ? address.CompanyName : string.Empty; }
            set { if (address != null) address.CompanyName = value; }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Indicates if the entry is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // PersonalRecord and id are not considered; an entry with only an id still counts
                // as empty.
                return phoneNumbers.IsEmpty && mailAddresses.IsEmpty && address.IsEmpty &&
                    differingAddress.IsEmpty && string.IsNullOrEmpty(customerNumber) &&
                    string.IsNullOrEmpty(comment) && accountRelationship.IsEmpty;
            }
        }
        #endregion

        #region overrides of object
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="System.Object" /> is equal to this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact type, so an instance of a subclass never equals a base instance.
            return obj.GetType() == typeof(StandingDataEntry) && Equals((StandingDataEntry)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="StandingDataEntry" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="StandingDataEntry" /> to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="StandingDataEntry" /> is equal to this instance; otherwise, false.
        /// </returns>
        public bool Equals(StandingDataEntry other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Compares every field, including id. The same contact before and after saving (id 0
            // vs. assigned id) is therefore unequal.
            return other.id == id && Equals(other.phoneNumbers, phoneNumbers) && Equals(other.mailAddresses, mailAddresses) && Equals(other.address, address) &&
                Equals(other.differingAddress, differingAddress) && Equals(other.customerNumber, customerNumber) && Equals(other.comment, comment) &&
                Equals(other.accountRelationship, accountRelationship) && other.personalRecord.Equals(personalRecord);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Overflow from the multiplications must wrap rather than throw. The multiplier 397
            // spreads the field hashes; for example id 1 with all other hashes 0 gives 1 × 397⁸
            // truncated to 32 bits.
            unchecked
            {
                // Every field that takes part in Equals is mixed in, so equal entries hash alike.
                // Because the fields are mutable, an entry that changes while stored in a hash set
                // or dictionary key is lost there.
                int result = id;
                result = (result * 397) ^ (phoneNumbers != null ? phoneNumbers.GetHashCode() : 0);
                result = (result * 397) ^ (mailAddresses != null ? mailAddresses.GetHashCode() : 0);
                result = (result * 397) ^ (address != null ? address.GetHashCode() : 0);
                result = (result * 397) ^ (differingAddress != null ? differingAddress.GetHashCode() : 0);
                result = (result * 397) ^ (customerNumber != null ? customerNumber.GetHashCode() : 0);
                result = (result * 397) ^ (comment != null ? comment.GetHashCode() : 0);
                result = (result * 397) ^ (accountRelationship != null ? accountRelationship.GetHashCode() : 0);
                result = (result * 397) ^ personalRecord.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(StandingDataEntry left, StandingDataEntry right)
        {
            // Uses the static object.Equals, which handles null on either side before calling the
            // override.
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(StandingDataEntry left, StandingDataEntry right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
