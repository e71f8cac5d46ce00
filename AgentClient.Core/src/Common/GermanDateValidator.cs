/*
 * Validates German dates "dd.MM.yyyy" built from the shared day, month and year fragments, and
 * completes partial or invalid input from today's date.
 */
using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    public class GermanDateValidator : DateValidator
    {
        /// <summary>
        /// Only digit ranges are checked, so day 31 matches in any month.
        /// </summary>
        public const string DateRegEx = DayRegEx + "\\." + MonthRegEx + "\\." + YearRegEx;
        private const string allowedCharacters = "0123456789.";

        public GermanDateValidator() : base(string.Format("^{0}$", DateRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("dd.MM.yyyy", new CultureInfo(Captions.SpecificCulture));

            // Typed "17.0" keeps its four characters and takes today's text from index 4, that is
            // the month's second digit and the year.
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }

            return CheckValue(result) ? result : defaultValue;

        }
    }
}
