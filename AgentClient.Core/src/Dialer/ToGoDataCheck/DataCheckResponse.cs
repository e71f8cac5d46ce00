/*
 * Builds a reply object from one dialer data-check message and turns the server's text result
 * codes into enum values. The constructor parses the message body once into positional items and
 * reads all fields from them in a single pass, so the object does not change after construction.
 * The Handle it exposes is the key the sending side uses to find the request this reply answers.
 * The static TransferStringResponseCode method holds the whole code-to-enum mapping; the
 * constructor calls it once for each code in the reply, and other callers may use it on its own.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using System;
    using System.Collections.Generic;
    using AgentClient.CrossCutting;
    using Logger = AgentClient.CrossCutting.Logger;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    /// <summary>
    /// Class for DataCheckResponse
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.DataCheckResponse)]
    public class DataCheckResponse : PowerMessage
    {
        #region constants
        /// <summary>
        /// Server result codes, each one a letter for the area followed by digits.
        /// </summary>
        private const string SystemErrorTimeOut = "S000";
        /// <summary>
        /// Both system codes start with S, and the cases below map them to the enum members of the
        /// same name. Each later group keeps its own letter in the same way.
        /// </summary>
        private const string SystemErrorProcedureNotAvailable = "S001";

        /// <summary>
        /// Bank codes run from B001 to B008 for errors and advice, with a single B101 for data that
        /// is correct.
        /// </summary>
        private const string BankDataErrorInvalidCode = "B001";
        private const string BankDataErrorInvalidAccount = "B002";
        private const string BankDataAdviceInvalidNameReplaced = "B003";
        private const string BankDataErrorDeletedCode = "B004";
        private const string BankDataErrorCodeWillBeDeleted = "B005";
        private const string BankDataAdviceNewCodeAvailable = "B006";
        private const string BankDataErrorInvalidIban = "B007";
        private const string BankDataErrorInvalidBic = "B008";
        private const string BankDataOkDataCorrect = "B101";

        /// <summary>
        /// Address codes: A001 to A005 cover failed or corrected matches, and A100 and A101 are the
        /// two success results.
        /// </summary>
        private const string AddressDataErrorNotIdentified = "A001";
        private const string AddressDataErrorIdentifiedStreetCorrected = "A002";
        private const string AddressDataErrorIdentifiedZipCodeCorrected = "A003";
        private const string AddressDataErrorIdentifiedCityCorrected = "A004";
        private const string AddressDataErrorIdentifiedHouseNumberCorrected = "A005";
        private const string AddressDataOkIdentified = "A100";
        private const string AddressDataOkAffirmed = "A101";

        /// <summary>
        /// The building group numbers its failure code 000, while the household, person and address
        /// groups start theirs at 001.
        /// </summary>
        private const string BuildingDataErrorNotIdentified = "G000";
        private const string BuildingDataOkIdentified = "G100";

        /// <summary>
        /// Household codes H001 to H004 and H100 share the H prefix with the household detail codes
        /// below. They stay apart only by their numbers: 0xx and 100 here, 2xx for details.
        /// </summary>
        private const string HouseholdDataErrorNotIdentified = "H001";
        private const string HouseholdDataOkIdentifiedNameCorrect = "H002";
        private const string HouseholdDataErrorIdentifiedNameCorrectOtherDiction = "H003";
        private const string HouseholdDataErrorIdentifiedNameCorrected = "H004";
        private const string HouseholdDataOkIdentified = "H100";

        /// <summary>
        /// Household detail codes: H200 to H202 are the not-affirmed results, and H210 to H215 give
        /// levels 0 to 5 in the last digit.
        /// </summary>
        private const string HouseholdDetailDataErrorNotAffirmed = "H200";
        private const string HouseholdDetailDataErrorNotAffirmedMoved = "H201";
        private const string HouseholdDetailDataErrorNotAffirmedMovedNewAddress = "H202";
        private const string HouseholdDetailDataOkIdentifiedLevel0 = "H210";
        private const string HouseholdDetailDataOkIdentifiedLevel1 = "H211";
        private const string HouseholdDetailDataOkIdentifiedLevel2 = "H212";
        private const string HouseholdDetailDataOkIdentifiedLevel3 = "H213";
        private const string HouseholdDetailDataOkIdentifiedLevel4 = "H214";
        private const string HouseholdDetailDataOkIdentifiedLevel5 = "H215";

        /// <summary>
        /// Person codes P001 to P004 and P100 to P101 follow the same error and success split as
        /// the household group.
        /// </summary>
        private const string PersonDataErrorNotIdentified = "P001";
        private const string PersonDataErrorIdentifiedOtherDiction = "P002";
        private const string PersonDataErrorIdentifiedFirstNameCorreceted = "P003";
        private const string PersonDataErrorIdentifiedFirstNameInitialIdentified = "P004";
        private const string PersonDataOkIdentified = "P100";
        private const string PersonDataOkIdentifiedFirstNameCorrect = "P101";

        /// <summary>
        /// Person detail codes use P2xx, with P200 to P204 as single results and P210 to P215 as
        /// levels 0 to 5.
        /// </summary>
        private const string PersonDetailDataErrorNotAffirmed = "P200";
        private const string PersonDetailDataErrorNotAffirmedMoved = "P201";
        private const string PersonDetailDataErrorNotAffirmedMovedNewAddress = "P202";
        private const string PersonDetailDataErrorNotAffirmedDead = "P203";
        private const string PersonDetailDataOkRobinson = "P204";
        private const string PersonDetailDataOkLevel0 = "P210";
        private const string PersonDetailDataOkLevel1 = "P211";
        private const string PersonDetailDataOkLevel2 = "P212";
        private const string PersonDetailDataOkLevel3 = "P213";
        private const string PersonDetailDataOkLevel4 = "P214";
        private const string PersonDetailDataOkLevel5 = "P215";
        /// <summary>
        /// This code has five characters, unlike the four-character codes around it.
        /// </summary>
        private const string PersonDetailDataOkPhoneNumberDetermined = "P0180";

        #endregion

        /// <summary>
        /// Built from the same parsed items as the fields below, before any of them are read. Which
        /// items it takes is decided inside CheckResponseData.
        /// </summary>
        private readonly CheckResponseData checkResponseData;
        /// <summary>
        /// Compared with the keys of the sending side's outstanding-request table. An empty handle
        /// from a missing field cannot equal a 32-character Guid key, so such a reply matches no
        /// request there.
        /// </summary>
        private readonly string handle;
        private readonly int customerId;
        private readonly int agentId;
        private readonly int toGoId;
        /// <summary>
        /// Holds one entry for each code string that converted, in the order the reply lists them.
        /// Duplicate codes are kept as separate entries.
        /// </summary>
        private readonly IList<CheckDataResponseCodes> responseCodes;

        /// <summary>
        /// Reads the reply fields by position. Field 1 is skipped, and field 5 holds the list of
        /// result codes.
        /// </summary>
        public DataCheckResponse(PowerHeader header, string data) : base(header)
        {
            // This one parsed instance is the only source for every value in this object. Fields
            // are reached by index, as in di[0] and di[5].
            var di = new DataItems(data, 0, false);
            checkResponseData = new CheckResponseData(di);
            // Any field that is missing falls back to 0, or to an empty handle, and is not
            // rejected.
            customerId = di[0].GetInt(0);           
            // The positions are fixed. Customer is at 0, agent at 2, ToGo id at 3, handle at 4 and
            // codes at 5, so inserting a field into the message would shift every read after it.
            agentId = di[2].GetInt(0);
            toGoId = di[3].GetInt(0);
            // The empty-string default keeps Handle non-null even when the reply has no handle
            // field.
            handle = di[4].GetString(string.Empty);

            // The list is walked in order, so ResponseCodes keeps the server's ordering of the
            // codes.
            var responseCodesList = di[5].GetStringList();
            responseCodes = new List<CheckDataResponseCodes>();
            // Each code is converted on its own, so one failure is logged and skipped rather than
            // losing the whole reply.
            foreach(string item in responseCodesList)
            {
                // The try wraps a single code, so the loop goes on with the next string after an
                // exception.
                try
                {
                    // For example, "A100" adds AddressDataOkIdentified. "a100" or " A100" matches
                    // no case and adds InvalidResponseCode, because the match is exact.
                    responseCodes.Add(TransferStringResponseCode(item));
                }
                catch (Exception ex)
                {
                    // Passes null as the message, so the log entry holds only the exception
                    // itself, and the code is left out of the list.
                    Logger.Logger.ErrorException(ex, null);
                }
            }
        }
        /// <summary>
        /// The three id properties are protected, so only derived types can read them. Outside code
        /// gets the handle, the check data and the codes.
        /// </summary>
        protected int ToGoId { get { return toGoId; } }
        protected int AgentId { get { return agentId; } }
        protected int CustomerId { get { return customerId; } }
        /// <summary>
        /// Returns the instance that was built in the constructor, not a new copy on each call.
        /// </summary>
        public CheckResponseData CheckResponseData { get { return checkResponseData; } }
        public string Handle { get { return handle; } }
        /// <summary>
        /// Typed as IEnumerable, so callers of this property get enumeration only and no Add or
        /// Remove through this type.
        /// </summary>
        public IEnumerable<CheckDataResponseCodes> ResponseCodes => this.responseCodes;

        /// <summary>
        /// Maps a server code to the enum by exact, case-sensitive string match.
        /// </summary>
        public static CheckDataResponseCodes TransferStringResponseCode(string responseCode)
        {
            // Each case label is a compile-time constant string, and C# rejects duplicate labels.
            // As a result each code text can map to only one enum member.
            switch (responseCode)
            {
                // The order of the cases does not matter to the result. B101 sits before B004
                // here, unlike the order of the constants, and both still map correctly.
                case SystemErrorTimeOut:
                    {
                        return CheckDataResponseCodes.SystemErrorTimeOut;
                    }
                case SystemErrorProcedureNotAvailable:
                    {
                        return CheckDataResponseCodes.SystemErrorProcedureNotAvailable;
                    }
                // Bank cases map B001 to B008 and B101 to members of matching names, one to one.
                case BankDataErrorInvalidCode:
                    {
                        return CheckDataResponseCodes.BankDataErrorInvalidCode;
                    }
                case BankDataErrorInvalidAccount:
                    {
                        return CheckDataResponseCodes.BankDataErrorInvalidAccount;
                    }
                case BankDataAdviceInvalidNameReplaced:
                    {
                        return CheckDataResponseCodes.BankDataAdviceInvalidNameReplaced;
                    }
                case BankDataOkDataCorrect:
                    {
                        return CheckDataResponseCodes.BankDataOkDataCorrect;
                    }
                case BankDataErrorDeletedCode:
                    {
                        return CheckDataResponseCodes.BankDataErrorDeletedCode;
                    }
                case BankDataErrorCodeWillBeDeleted:
                    {
                        return CheckDataResponseCodes.BankDataErrorCodeWillBeDeleted;
                    }
                case BankDataAdviceNewCodeAvailable:
                    {
                        return CheckDataResponseCodes.BankDataAdviceNewCodeAvailable;
                    }
                case BankDataErrorInvalidIban:
                    {
                        return CheckDataResponseCodes.BankDataErrorInvalidIban;
                    }
                case BankDataErrorInvalidBic:
                    {
                        return CheckDataResponseCodes.BankDataErrorInvalidBic;
                    }
                // Address cases cover all seven A codes declared above.
                case AddressDataErrorNotIdentified:
                    {
                        return CheckDataResponseCodes.AddressDataErrorNotIdentified;
                    }
                case AddressDataErrorIdentifiedStreetCorrected:
                    {
                        return CheckDataResponseCodes.AddressDataErrorIdentifiedStreetCorrected;
                    }
                case AddressDataErrorIdentifiedZipCodeCorrected:
                    {
                        return CheckDataResponseCodes.AddressDataErrorIdentifiedZipCodeCorrected;
                    }
                case AddressDataErrorIdentifiedCityCorrected:
                    {
                        return CheckDataResponseCodes.AddressDataErrorIdentifiedCityCorrected;
                    }
                case AddressDataErrorIdentifiedHouseNumberCorrected:
                    {
                        return CheckDataResponseCodes.AddressDataErrorIdentifiedHouseNumberCorrected;
                    }
                case AddressDataOkIdentified:
                    {
                        return CheckDataResponseCodes.AddressDataOkIdentified;
                    }
                case AddressDataOkAffirmed:
                    {
                        return CheckDataResponseCodes.AddressDataOkAffirmed;
                    }
                // For example, "G000" returns BuildingDataErrorNotIdentified and "G100" returns
                // BuildingDataOkIdentified. "G001" has no case and falls to the default.
                case BuildingDataErrorNotIdentified:
                    {
                        return CheckDataResponseCodes.BuildingDataErrorNotIdentified;
                    }
                case BuildingDataOkIdentified:
                    {
                        return CheckDataResponseCodes.BuildingDataOkIdentified;
                    }
                // Household cases H001 to H004 and H100, each mapped to the enum member named like
                // its constant.
                case HouseholdDataErrorNotIdentified:
                    {
                        return CheckDataResponseCodes.HouseholdDataErrorNotIdentified;
                    }
                case HouseholdDataOkIdentifiedNameCorrect:
                    {
                        return CheckDataResponseCodes.HouseholdDataOkIdentifiedNameCorrect;
                    }
                case HouseholdDataErrorIdentifiedNameCorrectOtherDiction:
                    {
                        return CheckDataResponseCodes.HouseholdDataErrorIdentifiedNameCorrectOtherDiction;
                    }
                case HouseholdDataErrorIdentifiedNameCorrected:
                    {
                        return CheckDataResponseCodes.HouseholdDataErrorIdentifiedNameCorrected;
                    }
                case HouseholdDataOkIdentified:
                    {
                        return CheckDataResponseCodes.HouseholdDataOkIdentified;
                    }
                // Household detail levels map by last digit. For example, "H213" returns
                // HouseholdDetailDataOkIdentifiedLevel3 and "H215" returns Level5.
                case HouseholdDetailDataErrorNotAffirmed:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmed;
                    }
                case HouseholdDetailDataErrorNotAffirmedMoved:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmedMoved;
                    }
                case HouseholdDetailDataErrorNotAffirmedMovedNewAddress:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmedMovedNewAddress;
                    }
                case HouseholdDetailDataOkIdentifiedLevel0:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel0;
                    }
                case HouseholdDetailDataOkIdentifiedLevel1:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel1;
                    }
                case HouseholdDetailDataOkIdentifiedLevel2:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel2;
                    }
                case HouseholdDetailDataOkIdentifiedLevel3:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel3;
                    }
                case HouseholdDetailDataOkIdentifiedLevel4:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel4;
                    }
                case HouseholdDetailDataOkIdentifiedLevel5:
                    {
                        return CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel5;
                    }
                // Person cases P001 to P004 and P100 to P101.
                case PersonDataErrorNotIdentified:
                    {
                        return CheckDataResponseCodes.PersonDataErrorNotIdentified;
                    }
                case PersonDataErrorIdentifiedOtherDiction:
                    {
                        return CheckDataResponseCodes.PersonDataErrorIdentifiedOtherDiction;
                    }
                // The constant name is misspelled, but the enum member it maps to is spelled
                // correctly.
                case PersonDataErrorIdentifiedFirstNameCorreceted:
                    {
                        return CheckDataResponseCodes.PersonDataErrorIdentifiedFirstNameCorrected;
                    }
                case PersonDataErrorIdentifiedFirstNameInitialIdentified:
                    {
                        return CheckDataResponseCodes.PersonDataErrorIdentifiedFirstNameInitialIdentified;
                    }
                case PersonDataOkIdentified:
                    {
                        return CheckDataResponseCodes.PersonDataOkIdentified;
                    }
                case PersonDataOkIdentifiedFirstNameCorrect:
                    {
                        return CheckDataResponseCodes.PersonDataOkIdentifiedFirstNameCorrect;
                    }
                // Person detail cases for the single results P200 to P204.
                case PersonDetailDataErrorNotAffirmed:
                    {
                        return CheckDataResponseCodes.PersonDetailDataErrorNotAffirmed;
                    }
                case PersonDetailDataErrorNotAffirmedMoved:
                    {
                        return CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedMoved;
                    }
                case PersonDetailDataErrorNotAffirmedMovedNewAddress:
                    {
                        return CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedMovedNewAddress;
                    }
                case PersonDetailDataErrorNotAffirmedDead:
                    {
                        return CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedDead;
                    }
                case PersonDetailDataOkRobinson:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkRobinson;
                    }
                // Level cases follow the last digit, just as the household details do. For
                // example, "P210" returns Level0 and "P214" returns Level4.
                case PersonDetailDataOkLevel0:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel0;
                    }
                case PersonDetailDataOkLevel1:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel1;
                    }
                case PersonDetailDataOkLevel2:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel2;
                    }
                case PersonDetailDataOkLevel3:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel3;
                    }
                case PersonDetailDataOkLevel4:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel4;
                    }
                case PersonDetailDataOkLevel5:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkLevel5;
                    }
                // Only the five-character text "P0180" reaches this case. For example, "P018" or
                // "P180" goes to the default and becomes InvalidResponseCode.
                case PersonDetailDataOkPhoneNumberDetermined:
                    {
                        return CheckDataResponseCodes.PersonDetailDataOkPhoneNumberDetermined;
                    }
                // Unknown codes, including null and empty strings, become InvalidResponseCode
                // instead of throwing.
                default:
                    {
                        // The constructor adds this value to ResponseCodes like any other result.
                        // A reply with two unrecognised strings therefore yields two
                        // InvalidResponseCode entries, not an empty list.
                        return CheckDataResponseCodes.InvalidResponseCode;
                    }
            }
        }
    }
}
