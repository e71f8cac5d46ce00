/*
 * Accepts at least six digits and nothing else, so spaces, dashes or a plus sign are rejected and
 * cannot be typed.
 */
namespace AgentClient.Core.Common
{
    public class SimplePhoneNumberValidator : Validator
    {
        private const string AllowedCharacters = "0123456789";

        public SimplePhoneNumberValidator()
            : base(@"^[0-9]{6,}$")
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return AllowedCharacters.IndexOf(character) >= 0;
        }
    }
}
