/*
 * Input and display formats for text fields, numbered 0 to 21.
 */
namespace AgentClient.Core.Enums;

public enum TextStringFormat
{
    FreeText = 0,
    /// <summary>
    /// The decimal formats map n decimals to n + 1, so NumberDecimal2, for example, is 3.
    /// </summary>
    NumberDecimal0 = 1,
    NumberDecimal1 = 2,
    NumberDecimal2 = 3,
    NumberDecimal3 = 4,
    Time = 5,
    TimeSec = 6,
    Date = 7,
    DateTime = 8,
    Euro = 9,
    EuroThousand = 10,
    PhoneNumber = 11,
    ZipCode = 12,
    EMail = 13,
    DateUs = 14,
    DateTimeUs = 15,
    Numeric = 16,
    RegEx = 17,
    NumberGreaterZero = 18,
    NumberGreaterThanZero = 19,
    NumberForNegotiable = 20,
    EuroForNegotiable = 21,

    /// <summary>
    /// A number without decimals, the same as NumberDecimal0.
    /// </summary>
    Number = NumberDecimal0
}
