/*
 * Names the result codes a data check can return, one member per outcome, split by the kind of
 * data checked and then by an Error, Advice or Ok word that gives the severity. The type holds
 * only constants, so callers compare an incoming number against these members, and a member's
 * meaning depends entirely on its fixed value.
 */
namespace AgentClient.Core.Enums
{
    /// <summary>
    /// No base type is given, so the values are int and a numeric code casts directly to a member;
    /// a number with no member, such as 56, still casts but matches no name.
    /// </summary>
    public enum CheckDataResponseCodes
    {
        /// <summary>
        /// Zero, the enum default, marks a missing or unusable response code.
        /// </summary>
        InvalidResponseCode                 = 0,
        /// <summary>
        /// Codes are grouped by prefix: system errors, then bank, address, building, household,
        /// household detail, person and person detail. Values run without gaps from 0 to 52.
        /// </summary>
        SystemErrorTimeOut                  = 1,
        SystemErrorProcedureNotAvailable    = 2,
        /// <summary>
        /// The bank codes at 3 to 11 are contiguous, but the three check-digit bank codes sit at 53
        /// to 55, so a range test on 3 to 11 alone misses them.
        /// </summary>
        BankDataErrorInvalidCode            = 3,
        BankDataErrorInvalidAccount         = 4,
        BankDataAdviceInvalidNameReplaced   = 5,
        /// <summary>
        /// Of the bank codes, only this one carries the Ok word; the others are errors or advice.
        /// </summary>
        BankDataOkDataCorrect               = 6,
        BankDataErrorDeletedCode            = 7,
        BankDataErrorCodeWillBeDeleted      = 8,
        BankDataAdviceNewCodeAvailable      = 9,
        BankDataErrorInvalidIban            = 10,
        BankDataErrorInvalidBic             = 11,
        AddressDataErrorNotIdentified       = 12,
        /// <summary>
        /// Codes 13 to 16 combine an Identified outcome with one corrected field, yet carry the
        /// Error word, so a test for Error names includes them.
        /// </summary>
        AddressDataErrorIdentifiedStreetCorrected
                                            = 13,
        AddressDataErrorIdentifiedZipCodeCorrected
                                            = 14,
        AddressDataErrorIdentifiedCityCorrected
                                            = 15,
        AddressDataErrorIdentifiedHouseNumberCorrected
                                            = 16,
        /// <summary>
        /// The address group has two ok outcomes, identified at 17 and affirmed at 18.
        /// </summary>
        AddressDataOkIdentified             = 17,
        AddressDataOkAffirmed               = 18,
        BuildingDataErrorNotIdentified      = 19,
        BuildingDataOkIdentified            = 20,
        HouseholdDataErrorNotIdentified     = 21,
        HouseholdDataOkIdentifiedNameCorrect
                                            = 22,
        HouseholdDataErrorIdentifiedNameCorrectOtherDiction
                                            = 23,
        HouseholdDataErrorIdentifiedNameCorrected
                                            = 24,
        HouseholdDataOkIdentified           = 25,
        HouseholdDetailDataErrorNotAffirmed = 26,
        HouseholdDetailDataErrorNotAffirmedMoved
                                            = 27,
        HouseholdDetailDataErrorNotAffirmedMovedNewAddress
                                            = 28,
        /// <summary>
        /// Levels 0 to 5 are consecutive, so level n is 29 + n. For example, Level3 is 32.
        /// </summary>
        HouseholdDetailDataOkIdentifiedLevel0
                                            = 29,
        HouseholdDetailDataOkIdentifiedLevel1
                                            = 30,
        HouseholdDetailDataOkIdentifiedLevel2
                                            = 31,
        HouseholdDetailDataOkIdentifiedLevel3
                                            = 32,
        HouseholdDetailDataOkIdentifiedLevel4
                                            = 33,
        HouseholdDetailDataOkIdentifiedLevel5
                                            = 34,
        PersonDataErrorNotIdentified        = 35,
        PersonDataErrorIdentifiedOtherDiction
                                            = 36,
        PersonDataErrorIdentifiedFirstNameCorrected
                                            = 37,
        PersonDataErrorIdentifiedFirstNameInitialIdentified
                                            = 38,
        PersonDataOkIdentified              = 39,
        PersonDataOkIdentifiedFirstNameCorrect
                                            = 40,
        PersonDetailDataErrorNotAffirmed    = 41,
        PersonDetailDataErrorNotAffirmedMoved
                                            = 42,
        PersonDetailDataErrorNotAffirmedMovedNewAddress
                                            = 43,
        PersonDetailDataErrorNotAffirmedDead
                                            = 44,
        /// <summary>
        /// Robinson at 45 carries the Ok word and sits between the not-affirmed errors at 41 to 44
        /// and the ok levels at 46 to 51.
        /// </summary>
        PersonDetailDataOkRobinson          = 45,
        /// <summary>
        /// Levels 0 to 5 are consecutive, so level n is 46 + n. For example, Level4 is 50.
        /// </summary>
        PersonDetailDataOkLevel0            = 46,
        PersonDetailDataOkLevel1            = 47,
        PersonDetailDataOkLevel2            = 48,
        PersonDetailDataOkLevel3            = 49,
        PersonDetailDataOkLevel4            = 50,
        PersonDetailDataOkLevel5            = 51,
        /// <summary>
        /// At 52, this is the last person detail code.
        /// </summary>
        PersonDetailDataOkPhoneNumberDetermined
                                            = 52,
        /// <summary>
        /// The check-digit bank codes follow the person detail group: 53 and 54 are errors, and 55
        /// is advice.
        /// </summary>
        BankDataErrorInvalidCodeCheckDigitTab1 = 53,
        BankDataErrorInvalidCodeCheckDigitTab2 = 54,
        BankDataAdviceInvalidCodeCheckDigitTab2 = 55
    }
}
