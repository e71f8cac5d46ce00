/*
 * Loosely checks e-mail addresses: something, "@", something, a dot, then at least two characters.
 */
using System.Text.RegularExpressions;

namespace AgentClient.Core.Common
{
    public class EmailValidatorSimple : Validator
    {
        private static readonly string simplePattern = "^.+@.+\\..{2,}$";

        public EmailValidatorSimple() : base(simplePattern, RegexOptions.IgnoreCase)
        { }
    }
}
