namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Windows.Forms;

    public static class TextBoxHelper
    {
        /// <summary>
        /// Sets the text only where it differs, keeping the caret where it was less the characters
        /// removed before it.
        /// </summary>
        public static void ReplaceText(TextBox textBox, string text)
        {
            if (textBox.Text == text)
            {
                return;
            }

            var caret = textBox.SelectionStart - (textBox.Text.Length - text.Length);
            textBox.Text = text;
            textBox.SelectionStart = Math.Max(0, Math.Min(caret, text.Length));
        }
    }
}
