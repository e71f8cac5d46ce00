/*
 * Holds regex fragments that date validators combine into full date patterns.
 */
namespace AgentClient.Core.Common
{
    public abstract class DateValidator : Validator
    {
        public const string YearRegEx = "([0-9]{4})";
        public const string MonthRegEx = "(1[0-2]|0[1-9])";
        /// <summary>
        /// Days 01 to 31 are accepted regardless of month.
        /// </summary>
        public const string DayRegEx = "(3[0-1]|0[1-9]|[1-2][0-9])";

        protected DateValidator(string expression) : base(expression)
        { }
    }
}
