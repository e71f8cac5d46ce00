/*
 * Accepts one or more digits, leading zeros included, unlike IntegerValidator, and only lets
 * digits be typed.
 */
namespace AgentClient.Core.Common
{
    public class NumericValidator : Validator
    {
        private const string allowedCharacters = "0123456789";

        public NumericValidator() : base("^[0-9]+$")
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }
    }
}
