// Stands in for DevExpress: a text editor with buttons beside its text; a click raises ButtonClick.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class ButtonEdit : TextEdit
{
    private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };

    public ButtonEdit()
    {
        this.Controls.Add(this.buttonPanel);
        this.ApplyProperties();
    }

    public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

    /// <summary>Presses button as a click on it does.</summary>
    public void PerformClick(EditorButton button) => this.Properties.PerformClick(this, button);

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

    protected override void ApplyProperties()
    {
        base.ApplyProperties();
        if (this.buttonPanel == null)
        {
            return;
        }

        this.buttonPanel.Controls.Clear();
        foreach (var editorButton in this.Properties.Buttons)
        {
            if (!editorButton.Visible)
            {
                continue;
            }

            var button = new Button
            {
                Text = editorButton.DisplayText,
                Image = editorButton.Image,
                Enabled = editorButton.Enabled && this.Properties.Enabled,
                Width = editorButton.Width > 0 ? editorButton.Width : 22,
                Height = this.Height,
                Margin = Padding.Empty,
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
            };
            button.Click += (s, e) => this.PerformClick(editorButton);
            this.buttonPanel.Controls.Add(button);
        }
    }
}
