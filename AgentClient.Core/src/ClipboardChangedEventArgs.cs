using System.Windows.Forms;

namespace AgentClient.Core
{
    /// <summary>
    /// Carries the clipboard data object; it may be null.
    /// </summary>
    public class ClipboardChangedEventArgs
    {
        public ClipboardChangedEventArgs(IDataObject data)
        {
            Data = data;
        }

        public IDataObject Data { get; private set; }
    }
}
