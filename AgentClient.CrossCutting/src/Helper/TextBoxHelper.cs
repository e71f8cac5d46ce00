namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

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

            var caret = Caret(textBox.SelectionStart, textBox.Text, text);
            textBox.Text = text;
            textBox.SelectionStart = caret;
        }

        /// <summary>
        /// The same for a text edit.
        /// </summary>
        public static void ReplaceText(TextEdit textEdit, string text)
        {
            if (textEdit.Text == text)
            {
                return;
            }

            var caret = Caret(textEdit.SelectionStart, textEdit.Text, text);
            textEdit.Text = text;
            textEdit.SelectionStart = caret;
        }

        private static int Caret(int selectionStart, string oldText, string text)
        {
            return Math.Max(0, Math.Min(selectionStart - (oldText.Length - text.Length), text.Length));
        }
    }
}
