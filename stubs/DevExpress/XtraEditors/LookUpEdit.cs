// Stands in for DevExpress: a look-up editor; it lists its DataSource's rows by DisplayMember and its EditValue is the picked row's ValueMember.
using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class LookUpEdit : ComboBoxHostEdit
{
    private object[] rows = Array.Empty<object>();

    public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

    /// <summary>The index of the picked row in DataSource, -1 where none is picked.</summary>
    public int ItemIndex
    {
        get => this.IndexOfValue(this.EditValue);
        set => this.EditValue = value >= 0 && value < this.rows.Length ? this.Properties.GetRowValue(this.rows[value], this.Properties.ValueMember) : null;
    }

    /// <summary>Whether the text shown is the picked row's: an emptied or retyped box no longer counts as its row.</summary>
    public bool IsDisplayTextValid => this.ItemIndex >= 0 && this.Text == this.EditorText;

    /// <summary>The picked row of DataSource, or null.</summary>
    public object GetSelectedDataRow()
    {
        int index = this.ItemIndex;
        return index >= 0 ? this.rows[index] : null;
    }

    public Size CalcBestSize()
    {
        int width = this.rows.Select(r => Convert.ToString(this.Properties.GetRowValue(r, this.Properties.DisplayMember)))
            .Select(t => System.Windows.Forms.TextRenderer.MeasureText(t, this.Font).Width).DefaultIfEmpty(this.Width).Max();
        return new Size(width + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8, this.ComboBox.PreferredHeight);
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();

    protected override object ValueOfIndex(int index) => index >= 0 && index < this.rows.Length ? this.Properties.GetRowValue(this.rows[index], this.Properties.ValueMember) : null;

    protected override void FillList()
    {
        var properties = this.Properties;
        var rows = properties.Rows.Cast<object>();
        foreach (var column in properties.Columns.Where(c => c.SortOrder != DevExpress.Data.ColumnSortOrder.None))
        {
            rows = column.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending
                ? rows.OrderBy(r => properties.GetRowValue(r, column.FieldName))
                : rows.OrderByDescending(r => properties.GetRowValue(r, column.FieldName));
        }

        this.rows = rows.ToArray();
        this.ComboBox.Items.Clear();
        this.ComboBox.Items.AddRange(this.rows.Select(r => (object)Convert.ToString(this.Properties.GetRowValue(r, this.Properties.DisplayMember))).ToArray());
        this.ComboBox.MaxDropDownItems = Math.Max(1, this.Properties.DropDownRows);
    }

    protected override void ShowEditValueCore()
    {
        int index = this.IndexOfValue(this.EditValue);
        this.ComboBox.SelectedIndex = index;
        if (index < 0 && this.ComboBox.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown)
        {
            this.ComboBox.Text = this.EditValue == null ? string.Empty : this.EditorText;
        }
    }

    private int IndexOfValue(object value) => Array.FindIndex(this.rows, r => Equals(this.Properties.GetRowValue(r, this.Properties.ValueMember), value));
}
