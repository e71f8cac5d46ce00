// Stands in for DevExpress: a combo box of check boxes; EditValue joins the checked items' values with SeparatorChar.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class CheckedComboBoxEdit : PopupBaseEdit
{
    private readonly Button button = new Button { Text = "▾", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, TabStop = false };
    private readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None };
    private readonly ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };

    public CheckedComboBoxEdit()
    {
        this.SetInner(new TextBox { ReadOnly = true });
        this.Controls.Add(this.button);
        this.button.Click += (s, e) => this.ShowPopup();
        this.dropDown.Items.Add(new ToolStripControlHost(this.list) { Padding = Padding.Empty, AutoSize = false });
        this.dropDown.Closed += (s, e) => this.OnPopupClosing(this.CheckedValues());
        this.Height = this.Inner.PreferredSize.Height;
    }

    public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

    public override string EditorText => this.EditValue == null ? this.Properties.NullValuePrompt : Convert.ToString(this.EditValue);

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckedComboBoxEdit();

    protected override void OpenPopup()
    {
        var items = this.Properties.Items.Cast<CheckedListBoxItem>().ToArray();
        var checkedValues = Convert.ToString(this.EditValue).Split(this.Properties.SeparatorChar).Select(v => v.Trim()).ToList();
        this.list.Items.Clear();
        foreach (var item in items)
        {
            this.list.Items.Add(item, item.CheckState == CheckState.Checked || checkedValues.Contains(Convert.ToString(item.Value)));
        }

        this.dropDown.Items[0].Size = new System.Drawing.Size(Math.Max(this.Width, 120), Math.Min(items.Length, 12) * this.list.ItemHeight + 6);
        this.dropDown.Show(this, 0, this.Height);
    }

    protected override void ClosePopupCore() => this.dropDown.Close();

    private string CheckedValues()
    {
        var items = this.Properties.Items.Cast<CheckedListBoxItem>().ToArray();
        for (int i = 0; i < items.Length && i < this.list.Items.Count; i++)
        {
            items[i].CheckState = this.list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
        }

        var values = items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)).ToArray();
        return values.Length == 0 ? null : string.Join(this.Properties.SeparatorChar + " ", values);
    }
}
