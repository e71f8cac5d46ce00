/*
 * Edits a text box's contents in a larger rich text box on a separate form. The constructor copies
 * text, read-only state and back color from the given EnhancedTextBox or, failing that, plain
 * TextBox, and puts the caret at the end. The OK button or the Return key writes the text back to
 * that same source and closes; Cancel closes without writing.
 */
using System;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Properties;
using AgentClient.App.Resources;
using AgentClient.Core.Resources;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Dieses Formular ermöglicht größere Texteingaben für ein Textfeld.
    /// </summary>
    internal partial class FormEnlargeTextBox : XtraForm
    {
        /// <summary>
        /// Set only when the sender is an EnhancedTextBox, in which case simpleTextbox stays null,
        /// so at most one field is used.
        /// </summary>
        private readonly EnhancedTextBox textbox;
        private readonly TextBox simpleTextbox;

        private FormEnlargeTextBox()
        {
            InitializeComponent();

            // These static localizers are replaced each time the form is built.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();

            // assign localized texts
            toolStripButton1.Text = Captions.Abbrechen;
            toolStripButton2.Text = Captions.Ok;
        }

        /// <summary>
        /// Wird auf den Ausgangswert des überprüften Textfeldes gesetzt.
        /// </summary>
        /// <param name="sender"></param>
        internal FormEnlargeTextBox(object sender)
            : this()
        {
            textbox = sender as EnhancedTextBox;

            if (textbox != null)
            {
                largeTextBox.Text = textbox.Text;
                // Puts the caret after the last character, e.g. at 5 for "Hallo".
                largeTextBox.SelectionStart = textbox.Text.Length;
                largeTextBox.ReadOnly = textbox.ReadOnly;
                largeTextBox.BackColor = textbox.BackColor;
            }
            else
            {
                // Tried only when the sender is not an EnhancedTextBox; if it is neither, both
                // fields stay null, the box starts empty and OK just closes.
                simpleTextbox = sender as TextBox;

                if (simpleTextbox != null)
                {
                    largeTextBox.Text = simpleTextbox.Text;
                    largeTextBox.SelectionStart = simpleTextbox.Text.Length;
                    largeTextBox.ReadOnly = simpleTextbox.ReadOnly;
                    largeTextBox.BackColor = simpleTextbox.BackColor;
                }
            }
        }

        private void ToolStripButtonOkClick(object sender, EventArgs e)
        {
            if (textbox != null)
            {
                // The source changes only here; any other close leaves it untouched.
                textbox.Text = largeTextBox.Text;
            }
            else
            {
                if (simpleTextbox != null)
                {
                    simpleTextbox.Text = largeTextBox.Text;
                }
            }

            Close();
        }

        private void ToolStripButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void LargeTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // ok wenn Enter gedrückt wird
            if (e.KeyCode == Keys.Return)
            {
                // Return commits exactly like the OK button, writing back and closing.
                ToolStripButtonOkClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Limits input in the enlarged box; the source's text was already copied in by the
        /// constructor.
        /// </summary>
        internal void SetMaxTextLength(int maxLength)
        {
            largeTextBox.MaxLength = maxLength;
        }
    }
}
