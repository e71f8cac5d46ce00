// Stands in for DevExpress: a one-line text editor on a WinForms TextBox; EditValue is its text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class TextEdit : BaseEdit
{
    /// <summary>Shows NullValuePrompt over the empty text box while it has no focus (Mono's text box draws no cue text).</summary>
    private readonly Label prompt = new Label { Dock = DockStyle.Fill, ForeColor = SystemColors.GrayText, TextAlign = ContentAlignment.MiddleLeft, Cursor = Cursors.IBeam, Visible = false };

    public TextEdit()
    {
        this.TextBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        this.TextBox.TextChanged += this.HandleTextBoxTextChanged;
        this.TextBox.KeyPress += this.HandleTextBoxKeyPress;
        this.SetInner(this.TextBox);
        this.TextBox.ContextMenuStrip = this.CreateTextMenu();
        this.TextBox.GotFocus += (s, e) => this.ShowPrompt();
        this.TextBox.LostFocus += (s, e) => this.ShowPrompt();
        this.prompt.Click += (s, e) => this.TextBox.Focus();
        this.Controls.Add(this.prompt);
        this.prompt.BringToFront();
        this.Size = this.TextBox.PreferredSize;
        this.ShowPrompt();
    }

    public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

    public override string Text
    {
        get => this.TextBox?.Text ?? string.Empty;
        set => this.ChangeEditValue(value, true);
    }

    public int SelectionStart
    {
        get => this.TextBox.SelectionStart;
        set => this.TextBox.SelectionStart = value;
    }

    public int SelectionLength
    {
        get => this.TextBox.SelectionLength;
        set => this.TextBox.SelectionLength = value;
    }

    public string SelectedText
    {
        get => this.TextBox.SelectedText;
        set => this.TextBox.SelectedText = value;
    }

    /// <summary>The hosted text box.</summary>
    protected TextBox TextBox { get; }

    public void SelectAll() => this.TextBox.SelectAll();

    public void DeselectAll() => this.TextBox.DeselectAll();

    public void ScrollToCaret() => this.TextBox.ScrollToCaret();

    public void Copy() => this.TextBox.Copy();

    public void Paste() => this.TextBox.Paste();

    public void Cut() => this.TextBox.Cut();

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

    protected override void ApplyProperties()
    {
        if (this.TextBox == null)
        {
            return;
        }

        var properties = this.Properties;
        this.TextBox.ReadOnly = properties.ReadOnly || (properties is RepositoryItemButtonEdit buttons && buttons.TextEditStyle != TextEditStyles.Standard);
        this.TextBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
        this.TextBox.PasswordChar = properties.PasswordChar;
        this.TextBox.UseSystemPasswordChar = properties.UseSystemPasswordChar;
        this.TextBox.CharacterCasing = properties.CharacterCasing;
        this.TextBox.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        base.ApplyProperties();
        this.ShowPrompt();
    }

    private void ShowPrompt()
    {
        var properties = this.Properties;
        this.prompt.Text = properties.NullValuePrompt;
        this.prompt.BackColor = this.TextBox.BackColor;
        this.prompt.Visible = !string.IsNullOrEmpty(properties.NullValuePrompt) && !this.TextBox.Focused
            && (this.EditValue == null || properties.NullValuePromptShowForEmptyValue && this.TextBox.Text.Length == 0);
    }

    private void HandleTextBoxTextChanged(object sender, EventArgs e)
    {
        if (!this.IsUpdating)
        {
            this.ChangeEditValue(this.TextBox.Text, false);
        }

        this.ShowPrompt();
        this.OnTextChanged(EventArgs.Empty);
    }

    private void HandleTextBoxKeyPress(object sender, KeyPressEventArgs e)
    {
        if (char.IsControl(e.KeyChar))
        {
            return;
        }

        string text = this.TextBox.Text;
        int start = this.TextBox.SelectionStart;
        string result = text.Substring(0, start) + e.KeyChar + text.Substring(start + this.TextBox.SelectionLength);
        e.Handled = !this.Properties.Mask.Accepts(result);
    }

    private ContextMenuStrip CreateTextMenu()
    {
        var menu = new ContextMenuStrip();
        menu.Opening += (s, e) =>
        {
            var localizer = Localizer.Active;
            menu.Items.Clear();
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuUndo), null, (o, a) => this.TextBox.Undo()).Enabled = this.TextBox.CanUndo && !this.TextBox.ReadOnly;
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuCut), null, (o, a) => this.TextBox.Cut()).Enabled = this.TextBox.SelectionLength > 0 && !this.TextBox.ReadOnly;
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuCopy), null, (o, a) => this.TextBox.Copy()).Enabled = this.TextBox.SelectionLength > 0;
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuPaste), null, (o, a) => this.TextBox.Paste()).Enabled = !this.TextBox.ReadOnly;
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuDelete), null, (o, a) => this.TextBox.SelectedText = string.Empty).Enabled = this.TextBox.SelectionLength > 0 && !this.TextBox.ReadOnly;
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(localizer.GetLocalizedString(StringId.TextEditMenuSelectAll), null, (o, a) => this.TextBox.SelectAll());
            e.Cancel = false;
        };
        return menu;
    }
}

/// <summary>A text editor of several lines.</summary>
public class MemoEdit : TextEdit
{
    public MemoEdit()
    {
        this.TextBox.Multiline = true;
        this.TextBox.AcceptsReturn = true;
    }

    public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

    public string[] Lines
    {
        get => this.TextBox.Lines;
        set => this.TextBox.Lines = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

    protected override void ApplyProperties()
    {
        if (this.TextBox != null)
        {
            this.TextBox.ScrollBars = this.Properties.ScrollBars;
            this.TextBox.WordWrap = this.Properties.WordWrap;
        }

        base.ApplyProperties();
    }
}
