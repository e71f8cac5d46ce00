/*
 * Maps each TextStringFormat value to a newly constructed validator for that format, so callers
 * never share validator instances. FreeText and unlisted values accept anything; only RegEx uses
 * the caller's expression.
 */
using System;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public static class TextStringFormatValidator
    {
        /// <summary>
        /// regularExpressionString defaults to ".*" and is read only by the RegEx case.
        /// </summary>
        public static Validator Create(TextStringFormat format, string regularExpressionString = ".*")
        {
            switch (format)
            {
                case TextStringFormat.FreeText:
                    return new Validator(".*");
                // NumberDecimal0 has no decimals and maps to the integer validator, which rejects
                // leading zeros; Numeric below allows them.
                case TextStringFormat.NumberDecimal0:
                    return new IntegerValidator();
                case TextStringFormat.NumberDecimal1:
                    return new Decimal1Validator();
                case TextStringFormat.NumberDecimal2:
                    return new Decimal2Validator();
                case TextStringFormat.NumberDecimal3:
                    return new Decimal3Validator();
                // Time means hours and minutes; TimeSec adds seconds.
                case TextStringFormat.Time:
                    return new TimeHourMinuteValidator();
                case TextStringFormat.TimeSec:
                    return new TimeHourMinuteSecondsValidator();
                case TextStringFormat.Date:
                    return new GermanDateValidator();
                case TextStringFormat.DateTime:
                    return new GermanDateTimeValidator();
                case TextStringFormat.Euro:
                    return new EuroCurrencyValidator();
                case TextStringFormat.EuroThousand:
                    return new EuroCurrencyThousendValidator();
                case TextStringFormat.PhoneNumber:
                    return new SimplePhoneNumberValidator();
                case TextStringFormat.ZipCode:
                    return new ZipCodeValidator();
                case TextStringFormat.EMail:
                    return new EmailValidatorSimple();
                case TextStringFormat.DateUs:
                    return new UsDateValidator();
                case TextStringFormat.DateTimeUs:
                    return new UsDateTimeValidator();
                case TextStringFormat.Numeric:
                    return new NumericValidator();
                // The expression is passed as given, without the ^ and $ anchors the other
                // validators add.
                case TextStringFormat.RegEx:
                    return new Validator(regularExpressionString);
                // Unlisted enum values fall back to the accept-anything pattern instead of
                // throwing.
                default:
                    return new Validator(".*");
            }
        }
    }
}
