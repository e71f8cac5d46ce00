using System;
using System.Globalization;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// An ISO-like date in yyyy-MM-dd form.
    /// </summary>
    public class UsDateValidator : DateValidator
    {
        private const string AllowedCharacters = "0123456789-";

        public UsDateValidator() : base(string.Format("^{0}$", YearRegEx + "-" + MonthRegEx + "-" + DayRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return AllowedCharacters.IndexOf(character) >= 0;
        }

        /// <summary>
        /// Completes the typed prefix from today's date in yyyy-MM-dd form.
        /// </summary>
        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string defaultValue = DateTime.Now.ToString("yyyy-MM-dd", new CultureInfo(Captions.SpecificCulture));
            string result = value.Substring(0, Math.Min(value.Length, defaultValue.Length));

            if (result.Length < defaultValue.Length)
            {
                result += defaultValue.Substring(result.Length, defaultValue.Length - result.Length);
            }

            return CheckValue(result) ? result : defaultValue;
        }
    }
}
