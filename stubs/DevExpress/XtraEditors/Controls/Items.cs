// Stands in for DevExpress: the item lists of combo box, image combo box, checked combo box and look-up editors.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls;

public class ComboBoxItemCollection : Collection<object>
{
    private int updateCount;

    public event EventHandler CollectionChanged;

    public void AddRange(object[] items)
    {
        this.BeginUpdate();
        foreach (var item in items)
        {
            this.Add(item);
        }

        this.EndUpdate();
    }

    public void BeginUpdate() => this.updateCount++;

    public void EndUpdate()
    {
        this.updateCount--;
        this.OnChanged();
    }

    protected override void InsertItem(int index, object item)
    {
        base.InsertItem(index, item);
        this.OnChanged();
    }

    protected override void SetItem(int index, object item)
    {
        base.SetItem(index, item);
        this.OnChanged();
    }

    protected override void RemoveItem(int index)
    {
        base.RemoveItem(index);
        this.OnChanged();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        this.OnChanged();
    }

    private void OnChanged()
    {
        if (this.updateCount == 0)
        {
            this.CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

/// <summary>An item that shows Description and stands for Value.</summary>
public class ImageComboBoxItem
{
    public ImageComboBoxItem()
    {
    }

    public ImageComboBoxItem(string description, object value, int imageIndex)
    {
        this.Description = description;
        this.Value = value;
        this.ImageIndex = imageIndex;
    }

    /// <summary>An item that stands for its own description.</summary>
    public ImageComboBoxItem(string description)
        : this(description, description, -1)
    {
    }

    public ImageComboBoxItem(string description, int imageIndex)
        : this(description, description, imageIndex)
    {
    }

    public string Description { get; set; }

    public object Value { get; set; }

    public int ImageIndex { get; set; } = -1;

    public override string ToString() => this.Description;
}

public class ImageComboBoxItemCollection : ComboBoxItemCollection
{
    public ImageComboBoxItem GetItem(object value) => this.OfType<ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, value));
}

public class CheckedListBoxItem
{
    public CheckedListBoxItem()
    {
    }

    public CheckedListBoxItem(object value, string description, CheckState checkState)
    {
        this.Value = value;
        this.Description = description;
        this.CheckState = checkState;
    }

    public CheckedListBoxItem(object value, string description)
        : this(value, description, CheckState.Unchecked)
    {
    }

    public CheckedListBoxItem(object value)
        : this(value, null)
    {
    }

    public object Value { get; set; }

    public string Description { get; set; }

    public CheckState CheckState { get; set; }

    public bool Enabled { get; set; } = true;

    public override string ToString() => this.Description ?? Convert.ToString(this.Value);
}

public class CheckedListBoxItemCollection : ComboBoxItemCollection
{
    public void Add(object value, string description) => this.Add(new CheckedListBoxItem(value, description));
}

/// <summary>A column of a look-up editor's drop-down list.</summary>
public class LookUpColumnInfo
{
    public LookUpColumnInfo()
    {
    }

    public LookUpColumnInfo(string fieldName)
        : this(fieldName, fieldName)
    {
    }

    public LookUpColumnInfo(string fieldName, string caption)
    {
        this.FieldName = fieldName;
        this.Caption = caption;
    }

    public LookUpColumnInfo(string fieldName, string caption, int width)
        : this(fieldName, caption)
    {
        this.Width = width;
    }

    public string FieldName { get; set; }

    public string Caption { get; set; }

    public int Width { get; set; } = 20;

    public bool Visible { get; set; } = true;

    public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
}

public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
{
    public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

    public void AddRange(LookUpColumnInfo[] columns)
    {
        foreach (var column in columns)
        {
            this.Add(column);
        }
    }
}
