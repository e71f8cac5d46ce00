// Stands in for DevExpress: a message box whose button texts come from the active Localizer; Show returns the pressed button.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public static class XtraMessageBox
{
    public static bool AllowCustomLookAndFeel { get; set; }

    public static DialogResult Show(string text) => Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);

    public static DialogResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(null, text, caption, buttons, MessageBoxIcon.None);

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(null, text, caption, buttons, icon);

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => Show(null, text, caption, buttons, icon, defaultButton);

    public static DialogResult Show(IWin32Window owner, string text) => Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);

    public static DialogResult Show(IWin32Window owner, string text, string caption) => Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => Show(owner, text, caption, buttons, MessageBoxIcon.None);

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        using var form = CreateForm(text, caption, buttons, icon, defaultButton);
        return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
    }

    /// <summary>The dialog Show shows: the text, the icon and the buttons, each closing it with its result.</summary>
    internal static Form CreateForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        var form = new Form
        {
            Text = caption ?? string.Empty,
            FormBorderStyle = FormBorderStyle.FixedDialog,
            MaximizeBox = false,
            MinimizeBox = false,
            ShowInTaskbar = false,
            StartPosition = FormStartPosition.CenterParent,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Padding = new Padding(12),
        };
        var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
        var image = IconOf(icon);
        if (image != null)
        {
            layout.Controls.Add(new PictureBox { Image = image.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
        }

        layout.Controls.Add(new Label { Text = text ?? string.Empty, AutoSize = true, MaximumSize = new Size(560, 0), Margin = new Padding(0, 4, 0, 12) }, 1, 0);
        var buttonRow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        layout.Controls.Add(buttonRow, 0, 1);
        form.Controls.Add(layout);
        layout.SetColumnSpan(buttonRow, 2);
        var results = ResultsOf(buttons);
        for (int i = results.Length - 1; i >= 0; i--)
        {
            var button = new Button { Text = Localizer.Active.GetLocalizedString(TextOf(results[i])), DialogResult = results[i], AutoSize = true };
            buttonRow.Controls.Add(button);
            if (i == (int)defaultButton / 0x100)
            {
                form.AcceptButton = button;
                form.ActiveControl = button;
            }

            if (results[i] == DialogResult.Cancel || results.Length == 1)
            {
                form.CancelButton = button;
            }
        }

        return form;
    }

    private static DialogResult[] ResultsOf(MessageBoxButtons buttons) => buttons switch
    {
        MessageBoxButtons.OKCancel => new[] { DialogResult.OK, DialogResult.Cancel },
        MessageBoxButtons.AbortRetryIgnore => new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
        MessageBoxButtons.YesNoCancel => new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
        MessageBoxButtons.YesNo => new[] { DialogResult.Yes, DialogResult.No },
        MessageBoxButtons.RetryCancel => new[] { DialogResult.Retry, DialogResult.Cancel },
        _ => new[] { DialogResult.OK },
    };

    private static StringId TextOf(DialogResult result) => result switch
    {
        DialogResult.Cancel => StringId.XtraMessageBoxCancelButtonText,
        DialogResult.Yes => StringId.XtraMessageBoxYesButtonText,
        DialogResult.No => StringId.XtraMessageBoxNoButtonText,
        DialogResult.Abort => StringId.XtraMessageBoxAbortButtonText,
        DialogResult.Retry => StringId.XtraMessageBoxRetryButtonText,
        DialogResult.Ignore => StringId.XtraMessageBoxIgnoreButtonText,
        _ => StringId.XtraMessageBoxOkButtonText,
    };

    private static Icon IconOf(MessageBoxIcon icon) => icon switch
    {
        MessageBoxIcon.Error => SystemIcons.Error,
        MessageBoxIcon.Warning => SystemIcons.Warning,
        MessageBoxIcon.Question => SystemIcons.Question,
        MessageBoxIcon.Information => SystemIcons.Information,
        _ => null,
    };
}
