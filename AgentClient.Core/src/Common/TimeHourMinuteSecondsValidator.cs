/*
 * Validates 24-hour "HH:mm:ss" times and completes partial or invalid input from the current time
 * of day.
 */
using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public class TimeHourMinuteSecondsValidator : Validator
    {
        /// <summary>
        /// Single-digit hours such as "7:05:00" do not match.
        /// </summary>
        public const string TimeRegEx = "(2[0-3]|[01][0-9]):([0-5][0-9]):([0-5][0-9])";
        private const string allowedCharacters = "0123456789:";

        public TimeHourMinuteSecondsValidator() : base(string.Format("^{0}$", TimeRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("HH:mm:ss", new CultureInfo(Captions.SpecificCulture));

            // Typed "12:3" keeps four characters and gains the current minute's last digit and the
            // seconds from index 4.
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }
            // Invalid merges such as one starting with "25" fall back to the current time.
            return CheckValue(result) ? result : defaultValue;

        }
    }
}
