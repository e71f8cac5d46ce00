/*
 * Validates 24-hour "HH:mm" times, restricting typed characters to digits and colon, and completes
 * partial input from the current time.
 */
using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public class TimeHourMinuteValidator : Validator
    {
        /// <summary>
        /// Hours 00 to 23 and minutes 00 to 59, both always two digits.
        /// </summary>
        public const string TimeHourMinuteRegEx = "(2[0-3]|[01][0-9]):([0-5][0-9])";
        private const string allowedCharacters = "0123456789:";

        public TimeHourMinuteValidator() : base(string.Format("^{0}$", TimeHourMinuteRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("HH:mm", new CultureInfo(Captions.SpecificCulture));

            // Typed "08:" keeps three characters and takes the current two minute digits from
            // index 3.
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }
            // Typed "99" fails even after merging, so the current time is returned.
            return CheckValue(result) ? result : defaultValue;

        }
    }
}
