/*
 * Indexes 0 to 9 of letter address fields; Ubound equals CountryCode, the last index, so the ten
 * fields span 0 to Ubound.
 */
namespace AgentClient.Core.Enums;

public enum LetterAddressFields
{
    Salutation = 0,
    Name1 = 1,
    Name2 = 2,
    Name3 = 3,
    Street = 4,
    HouseNumber = 5,
    ZipCode = 6,
    City = 7,
    Country = 8,
    CountryCode = 9,
    Ubound = 9
}
