/*
 * Accepts non-negative whole numbers without leading zeros and limits typed characters to digits.
 */
namespace AgentClient.Core.Common
{
    public class IntegerValidator : Validator
    {
        /// <summary>
        /// Matches "0" or "105" but not "007".
        /// </summary>
        public const string IntegerRegEx = "([1-9][0-9]*|0)";
        private const string allowedCharacters = "0123456789";

        public IntegerValidator() : base(string.Format("^{0}$", IntegerRegEx))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }
    }
}
