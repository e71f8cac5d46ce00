// Stands in for DevExpress: the settings of the editors that drop down a list, a calendar or a panel.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

public class RepositoryItemPopupBase : RepositoryItemButtonEdit
{
    public bool PopupSizeable { get; set; } = true;

    public bool ShowPopupCloseButton { get; set; } = true;

    public ShowDropDown ShowDropDown { get; set; }

    public PopupBorderStyles PopupBorderStyle { get; set; }
}

public class RepositoryItemComboBox : RepositoryItemPopupBase
{
    public RepositoryItemComboBox()
    {
        this.Items.CollectionChanged += (s, e) => this.OnPropertiesChanged();
    }

    public virtual ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

    public int DropDownRows { get; set; } = 7;

    public bool Sorted { get; set; }

    protected override BaseEdit CreateEditorCore() => new ComboBoxEdit();
}

public class RepositoryItemImageComboBox : RepositoryItemComboBox
{
    private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

    public RepositoryItemImageComboBox()
    {
        this.items.CollectionChanged += (s, e) => this.OnPropertiesChanged();
    }

    public override ComboBoxItemCollection Items => this.items;

    public object SmallImages { get; set; }

    public object LargeImages { get; set; }

    public override string GetDisplayText(object value) => this.items.GetItem(value)?.Description ?? base.GetDisplayText(value);

    protected override BaseEdit CreateEditorCore() => new ImageComboBoxEdit();
}

public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
{
    public RepositoryItemCheckedComboBoxEdit()
    {
        this.Items.CollectionChanged += (s, e) => this.OnPropertiesChanged();
    }

    public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

    public string SelectAllItemCaption { get; set; } = "(Select All)";

    public bool ShowButtons { get; set; } = true;

    public char SeparatorChar { get; set; } = ',';

    protected override BaseEdit CreateEditorCore() => new CheckedComboBoxEdit();
}

public class RepositoryItemDateEdit : RepositoryItemPopupBase
{
    public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

    public DateTime MinValue { get; set; }

    public DateTime MaxValue { get; set; }

    protected override BaseEdit CreateEditorCore() => new DateEdit();
}

public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
{
}

public class RepositoryItemImageEdit : RepositoryItemPopupBase
{
}

/// <summary>Settings of a look-up editor: it lists the rows of DataSource by DisplayMember and stands for their ValueMember.</summary>
public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
{
    private object dataSource;
    private string displayMember = string.Empty;
    private string valueMember = string.Empty;

    public RepositoryItemLookUpEdit()
    {
        this.NullText = Localizer.Active.GetLocalizedString(StringId.LookUpEditValueIsNull);
    }

    public object DataSource
    {
        get => this.dataSource;
        set { this.dataSource = value; this.OnPropertiesChanged(); }
    }

    public string DisplayMember
    {
        get => this.displayMember;
        set { this.displayMember = value ?? string.Empty; this.OnPropertiesChanged(); }
    }

    public string ValueMember
    {
        get => this.valueMember;
        set { this.valueMember = value ?? string.Empty; this.OnPropertiesChanged(); }
    }

    public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

    public int DropDownRows { get; set; } = 7;

    public bool ShowHeader { get; set; } = true;

    public bool ShowFooter { get; set; } = true;

    public SearchMode SearchMode { get; set; }

    /// <summary>The rows of DataSource.</summary>
    public IList Rows => this.dataSource is IListSource source ? source.GetList() : this.dataSource as IList ?? (this.dataSource as IEnumerable)?.Cast<object>().ToList() ?? (IList)Array.Empty<object>();

    public void ForceInitialize()
    {
    }

    /// <summary>The value of field in row (the row itself where no field is named).</summary>
    public object GetRowValue(object row, string field)
    {
        if (row == null || string.IsNullOrEmpty(field))
        {
            return row;
        }

        var property = TypeDescriptor.GetProperties(row).Find(field, true);
        return property?.GetValue(row);
    }

    /// <summary>The row whose ValueMember holds keyValue, or null.</summary>
    public object GetDataSourceRowByKeyValue(object keyValue)
    {
        return this.Rows.Cast<object>().FirstOrDefault(r => Equals(this.GetRowValue(r, this.ValueMember), keyValue));
    }

    public override string GetDisplayText(object value)
    {
        var row = this.GetDataSourceRowByKeyValue(value);
        return row == null ? this.NullText : System.Convert.ToString(this.GetRowValue(row, this.DisplayMember));
    }

    protected override BaseEdit CreateEditorCore() => new LookUpEdit();
}
