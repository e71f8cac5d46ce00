// Stands in for DevExpress: a date editor on a WinForms DateTimePicker; EditValue is the date, or null when cleared.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class DateEdit : PopupBaseEdit
{
    private readonly DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };

    public DateEdit()
    {
        this.picker.ValueChanged += (s, e) =>
        {
            if (!this.IsUpdating)
            {
                this.ChangeEditValue(this.picker.Checked ? this.picker.Value : null, false);
            }
        };
        this.picker.DropDown += (s, e) => { if (!this.IsPopupOpen) { this.ShowPopup(); } };
        this.picker.CloseUp += (s, e) => this.OnPopupClosing(this.picker.Value);
        this.SetInner(this.picker);
        this.Height = this.picker.PreferredHeight;
    }

    public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

    public DateTime DateTime
    {
        get => this.EditValue is DateTime date ? date : DateTime.MinValue;
        set => this.EditValue = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();

    protected override void OpenPopup() => this.picker.Select();

    protected override void ClosePopupCore()
    {
    }

    protected override void ShowEditValueCore()
    {
        this.picker.Checked = this.EditValue is DateTime;
        if (this.EditValue is DateTime date && date >= this.picker.MinDate && date <= this.picker.MaxDate)
        {
            this.picker.Value = date;
        }
    }

    protected override void ApplyProperties()
    {
        string format = this.Properties.DisplayFormat.FormatString;
        this.picker.Format = string.IsNullOrEmpty(format) ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
        this.picker.CustomFormat = format;
        base.ApplyProperties();
    }
}
