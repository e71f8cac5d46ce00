/*
 * Holds one text module for the list box: ToString gives the displayed title, Text is what gets
 * inserted.
 */
namespace AgentClient.App.Forms
{
    internal class ListBoxTextModule
    {
        private readonly string _title;

        internal ListBoxTextModule(string title, string text)
        {
            _title = title;
            Text = text;
        }

        internal string Text { get; private set; }

        internal string Tooltip
        {
            get
            {
                // Tooltips show at most the first 250 characters.
                if (string.IsNullOrEmpty(Text)) return string.Empty;
                return Text.Length > 250 ? Text.Substring(0, 250) : Text;
            }
        }

        public override string ToString()
        {
            return _title;
        }
    }
}
