/*
 * Validates numbers with exactly three digits after a comma, restricting typed characters and
 * padding or rounding parseable input to three decimals.
 */
using System;
using System.Globalization;

namespace AgentClient.Core.Common
{
    public class Decimal3Validator : Validator
    {
        public const string Decimal3RegEx = "([1-9][0-9]*|0)\\,[0-9]{3}";
        private const string allowedCharacters = "0123456789,";

        public Decimal3Validator() : base(string.Format("^{0}$", Decimal3RegEx))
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
                // F3 pads 4.5 to three decimals, giving "4,500" where the current culture uses a
                // comma.
                return string.Format("{0:F3}", newValue);
            }
            return base.GuessCorrectValue(value);
        }
    }
}
