/*
 * Checks strings against a regular expression given as text. Subclasses can pass RegexOptions and
 * override character filtering and value correction, which by default accept everything unchanged.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace AgentClient.Core.Common
{
    public class Validator
    {
        private readonly string expression;
        private readonly Regex regex;

        public Validator(string expression)
        {
            this.expression = expression;
            regex = new Regex(expression);
        }

        protected Validator(string expression, RegexOptions options)
        {
            this.expression = expression;
            regex = new Regex(expression, options);
        }

        public virtual bool IsAllowedCharacter(char character)
        {
            return true;
        }

        public virtual string GuessCorrectValue(string value)
        {
            return value;
        }

        public bool CheckValue(string value)
        {
            // Null is checked as an empty string. Match succeeds on any matching substring, so
            // "\d+" accepts "a1" unless the expression is anchored with ^ and $.
            if (string.IsNullOrEmpty(value)) value = string.Empty;
            var match = regex.Match(value);
            return match.Success;
        }

        public string RegularExpressionString
        {
            get { return expression; }
        }

        /// <summary>
        /// A fixed de-DE culture available to subclasses.
        /// </summary>
        protected static readonly CultureInfo cultureInfo = new CultureInfo("de-DE");
    }
}
