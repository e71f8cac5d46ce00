/*
 * Pairs a display caption with a phone book search criterion, both fixed when the object is built.
 */
using static AgentClient.Core.Acd.PhoneBook.SearchCriteria;

namespace AgentClient.App.Controls
{
    public class PhoneBookFilterCriteria
    {
        private readonly string displayText;
        private readonly SearchCriterion interValue;

        public PhoneBookFilterCriteria(string displayText, SearchCriterion interValue)
        {
            this.displayText = displayText;
            this.interValue = interValue;
        }

        public SearchCriterion InterValue
        {
            get { return interValue; }
        }

        /// <summary>
        /// Returns only the caption, so a control that shows items through ToString displays that
        /// text rather than the criterion.
        /// </summary>
        public override string ToString()
        {
            return displayText;
        }
    }
}
