/*
 * Validates euro amounts such as "0", "15" or "15,50", limiting typed characters.
 */
namespace AgentClient.Core.Common
{
    public class EuroCurrencyValidator : Validator
    {
        private const string AllowedCharacters = "0123456789,";

        /// <summary>
        /// string.Format turns the doubled braces into the {2} quantifier.
        /// </summary>
        public EuroCurrencyValidator() : base(string.Format("^([1-9][0-9]*|0)(,[0-9]{{2}})?$"))
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return AllowedCharacters.IndexOf(character) >= 0;
        }
    }
}
