/*
 * Validates "dd.MM.yyyy HH:mm:ss" by joining the German date and seconds-time patterns with a
 * space, and repairs input from the current timestamp.
 */
using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public class GermanDateTimeValidator : Validator
    {
        private const string allowedCharacters = "0123456789.: ";

        public GermanDateTimeValidator() : base(string.Format("^{0} {1}$", GermanDateValidator.DateRegEx, TimeHourMinuteSecondsValidator.TimeRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", new CultureInfo(Captions.SpecificCulture));

            // Longer input is cut to the 19-character template; shorter input is completed from
            // the current timestamp at the same index.
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }

            // When the merged text still fails, as with day "99", the full current timestamp is
            // returned.
            return CheckValue(result) ? result : defaultValue;
        }
    }
}
