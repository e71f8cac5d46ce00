/*
 * Accepts exactly five digits as a postal code and restricts typed characters to digits.
 */
namespace AgentClient.Core.Common
{
    public class ZipCodeValidator : Validator
    {
        private const string allowedCharacters = "0123456789";

        public ZipCodeValidator() : base("^[0-9]{5}$")
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return allowedCharacters.IndexOf(character) >= 0;
        }
    }
}
