namespace AgentClient.Core.Common
{
    /// <summary>
    /// Euro amount with dots grouping thousands in threes and an optional two-digit comma part,
    /// such as "1.234,56". Ungrouped "1234" does not pass.
    /// </summary>
    public class EuroCurrencyThousendValidator : Validator
    {

        private const string AllowedCharacters = "0123456789,.";

        public EuroCurrencyThousendValidator() : base(@"^[0-9]{1,3}(\.[0-9]{3})*(,[0-9]{2})?$")
        { }

        public override bool IsAllowedCharacter(char character)
        {
            return AllowedCharacters.IndexOf(character) >= 0;
        }

        /// <summary>
        /// Rebuilds an amount from the typed text. Dots and any other non-digit characters except
        /// the first comma are discarded before parsing.
        /// </summary>
        public override string GuessCorrectValue(string value)
        {
            if (CheckValue(value)) return value;

            string chars = string.Empty;
            foreach (char character in value)
            {
                if ("0123456789,".IndexOf(character) >= 0 && !(character == ',' && chars.IndexOf(',') >= 0))
                    chars += character;
            }

            // An empty or digit-free entry becomes zero, so the parse below never sees an empty
            // string.
            if (chars.Length == 0)
                chars = "0";

            // "n" formats with group separators and two decimals in the current culture.
            // double.Parse throws if the kept characters are not a number, such as a lone ",".
            return string.Format("{0:n}", double.Parse(chars));
        }
    }
}
