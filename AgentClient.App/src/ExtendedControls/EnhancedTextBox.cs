/*
 * Text box that resets its colours to black text on a white background, or on ReadOnlyColor while
 * read-only, whenever ReadOnly or Enabled changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    public class EnhancedTextBox : TextBox
    {
        private const string ReadOnlyColor = "#F0F0F0";

        public EnhancedTextBox()
        {
            ReadOnlyChanged += HandleReadOnlyChanged;
            EnabledChanged += HandleEnabledChanged;
        }

        /// <summary>
        /// Enabled only triggers the refresh; the background depends on ReadOnly alone, so a
        /// disabled box that is not read-only turns white.
        /// </summary>
        private void HandleEnabledChanged(object sender, System.EventArgs e)
        {
            ForeColor = Color.Black;
            BackColor = ReadOnly
                ? ColorTranslator.FromHtml(ReadOnlyColor)
                : Color.White;
        }

        private void HandleReadOnlyChanged(object sender, System.EventArgs e)
        {
            ForeColor = Color.Black;
            BackColor = ReadOnly
                ? ColorTranslator.FromHtml(ReadOnlyColor)
                : Color.White;
        }

    }
}
