/*
 * Validates numbers with exactly two digits after a comma and no leading zeros, and reformats
 * parseable input to two decimals.
 */
using System;
using System.Globalization;

namespace AgentClient.Core.Common
{
    public class Decimal2Validator : Validator
    {
        public const string Decimal2RegEx = "([1-9][0-9]*|0)\\,[0-9]{2}";
        private const string allowedCharacters = "0123456789,";

        public Decimal2Validator() : base(string.Format("^{0}$", Decimal2RegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }

        public override string GuessCorrectValue(string value)
        {
            decimal newValue;
            // NumberStyles.Any with the inherited cultureInfo allows signs, grouping and currency
            // symbols; text it cannot parse goes to the base guess.
            if (decimal.TryParse(value, NumberStyles.Any, cultureInfo, out newValue))
            {
                return string.Format("{0:F2}", newValue);
            }
            return base.GuessCorrectValue(value);
        }
    }
}
