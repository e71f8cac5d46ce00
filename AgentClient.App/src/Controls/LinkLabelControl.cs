using System.Windows.Forms;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// The link of one attachment: its file icon at the left, its name after the blanks of
    /// TransactionExternalObject.SymbolSpaceFiller that leave room for the icon.
    /// </summary>
    public class LinkLabelControl : LinkLabel
    {
    }
}
