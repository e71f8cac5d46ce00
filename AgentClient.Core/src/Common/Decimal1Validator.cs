/*
 * Validates numbers with exactly one digit after a comma, limits typed characters to digits and
 * comma, and rounds parseable input to one decimal.
 */
using System;
using System.Globalization;

namespace AgentClient.Core.Common
{
    public class Decimal1Validator : Validator
    {
        public const string Decimal1RegEx = "([1-9][0-9]*|0)\\,[0-9]";
        private const string allowedCharacters = "0123456789,";

        public Decimal1Validator() : base(string.Format("^{0}$", Decimal1RegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            decimal newValue;
            if (decimal.TryParse(value, NumberStyles.Any, cultureInfo, out newValue))
            {
                // F1 rounds, so text parsed as 2.46 becomes "2.5" with the current culture's
                // decimal separator.
                return string.Format("{0:F1}", newValue);
            }
            return base.GuessCorrectValue(value);
        }
    }
}
