/*
 * Validates "yyyy-MM-dd HH:mm:ss" text from the shared date fragments and the seconds time
 * pattern, and completes partial input from the current timestamp.
 */
using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public class UsDateTimeValidator : DateValidator
    {
        private const string AllowedCharacters = "0123456789-: ";

        /// <summary>
        /// Date parts are joined with hyphens.
        /// </summary>
        public UsDateTimeValidator() : base(string.Format("^{0} {1}$", YearRegEx + "-" + MonthRegEx + "-" + DayRegEx, TimeHourMinuteSecondsValidator.TimeRegEx)) 
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return AllowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", new CultureInfo(Captions.SpecificCulture));

            // Typed "2" keeps one character and takes the remaining 18 from the current timestamp,
            // giving the current date and time with the first year digit replaced.
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }

            return CheckValue(result) ? result : defaultValue;

        }
    }
}
