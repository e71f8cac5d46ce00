// Stands in for DevExpress: a view's active filter, a criteria text such as "[GroupId] = 3 OR [Name] = 'x'" that rows must match.
namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    public class ViewFilter
    {
        private static readonly Regex Condition = new Regex(@"^\s*\[(?<field>[^\]]+)\]\s*(?<op>=|<>|!=)\s*(?:'(?<text>(?:[^']|'')*)'|(?<text>\S+))\s*$");

        private string nonColumnFilter = string.Empty;

        internal event EventHandler Changed;

        public string NonColumnFilter
        {
            get => this.nonColumnFilter;
            set
            {
                this.nonColumnFilter = value ?? string.Empty;
                this.Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            this.NonColumnFilter = string.Empty;
        }

        /// <summary>True where the row, whose field values come from valueOf, meets the criteria (OR of ANDs of comparisons).</summary>
        internal bool Matches(Func<string, object> valueOf)
        {
            if (string.IsNullOrWhiteSpace(this.nonColumnFilter)) return true;
            return Regex.Split(this.nonColumnFilter, @"\s+OR\s+", RegexOptions.IgnoreCase)
                .Any(any => Regex.Split(any, @"\s+AND\s+", RegexOptions.IgnoreCase).All(all => MatchesCondition(all, valueOf)));
        }

        private static bool MatchesCondition(string text, Func<string, object> valueOf)
        {
            Match match = Condition.Match(text);
            if (!match.Success) return true;
            string expected = match.Groups["text"].Value.Replace("''", "'");
            string actual = Convert.ToString(valueOf(match.Groups["field"].Value), CultureInfo.InvariantCulture);
            bool equal = string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase);
            return match.Groups["op"].Value == "=" ? equal : !equal;
        }
    }
}
