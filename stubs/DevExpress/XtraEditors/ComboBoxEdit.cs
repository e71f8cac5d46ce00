// Stands in for DevExpress: a combo box editor whose EditValue is the picked item (or the typed text).
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class ComboBoxEdit : ComboBoxHostEdit
{
    public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

    public int SelectedIndex
    {
        get => this.Properties.Items.IndexOf(this.EditValue);
        set => this.EditValue = value >= 0 && value < this.Properties.Items.Count ? this.Properties.Items[value] : null;
    }

    public object SelectedItem
    {
        get => this.SelectedIndex >= 0 ? this.EditValue : null;
        set => this.EditValue = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();

    protected override object ValueOfIndex(int index) => index >= 0 && index < this.Properties.Items.Count ? this.Properties.Items[index] : this.ComboBox.Text;

    protected override void FillList()
    {
        this.ComboBox.Items.Clear();
        this.ComboBox.Items.AddRange(this.Properties.Items.Cast<object>().ToArray());
        this.ComboBox.MaxDropDownItems = System.Math.Max(1, this.Properties.DropDownRows);
        this.ComboBox.Sorted = this.Properties.Sorted;
    }

    protected override void ShowEditValueCore()
    {
        int index = this.Properties.Items.IndexOf(this.EditValue);
        this.ComboBox.SelectedIndex = index < this.ComboBox.Items.Count ? index : -1;
        if (index < 0 && this.ComboBox.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown)
        {
            this.ComboBox.Text = this.EditorText;
        }
    }
}

/// <summary>A combo box of ImageComboBoxItem: it shows their Description and stands for their Value.</summary>
public class ImageComboBoxEdit : ComboBoxEdit
{
    public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

    public new ImageComboBoxItem SelectedItem => ((ImageComboBoxItemCollection)this.Properties.Items).GetItem(this.EditValue);

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();

    protected override object ValueOfIndex(int index) => index >= 0 && index < this.Properties.Items.Count ? ((ImageComboBoxItem)this.Properties.Items[index]).Value : null;

    protected override void ShowEditValueCore() => this.ComboBox.SelectedIndex = this.Properties.Items.IndexOf(this.SelectedItem);
}
