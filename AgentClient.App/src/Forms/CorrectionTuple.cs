using System.Windows.Forms;
using AgentClient.Core.Enums;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// One checked field of a data check result window: the editable original value, the
    /// suggestion of the check and the link that copies the suggestion over. Each of the three
    /// controls carries the tuple in its Tag.
    /// </summary>
    internal class CorrectionTuple
    {
        internal CorrectionTuple(FixFieldDataBaseId fixFieldDataBaseId, TextBox originalTextBox, TextBox suggestionTextBox, LinkLabel copyLabel)
        {
            FixFieldDataBaseId = fixFieldDataBaseId;
            OriginalTextBox = originalTextBox;
            SuggestionTextBox = suggestionTextBox;
            CopyLabel = copyLabel;
            originalTextBox.Tag = suggestionTextBox.Tag = copyLabel.Tag = this;
        }

        internal FixFieldDataBaseId FixFieldDataBaseId { get; }

        internal TextBox OriginalTextBox { get; }

        internal TextBox SuggestionTextBox { get; }

        internal LinkLabel CopyLabel { get; }
    }
}
