// Stands in for DevExpress: a number editor on a WinForms NumericUpDown; EditValue is the number.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class SpinEdit : BaseEdit
{
    private readonly NumericUpDown upDown = new NumericUpDown { Maximum = decimal.MaxValue, Minimum = decimal.MinValue };

    public SpinEdit()
    {
        this.upDown.ValueChanged += (s, e) =>
        {
            if (!this.IsUpdating)
            {
                this.ChangeEditValue(this.upDown.Value, false);
            }
        };
        this.SetInner(this.upDown);
        this.Height = this.upDown.PreferredHeight;
    }

    public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

    public decimal Value
    {
        get => this.EditValue == null ? 0 : Convert.ToDecimal(this.EditValue);
        set => this.EditValue = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

    protected override void ShowEditValueCore() => this.upDown.Value = Math.Min(this.upDown.Maximum, Math.Max(this.upDown.Minimum, this.Value));

    protected override void ApplyProperties()
    {
        var properties = this.Properties;
        bool bounded = properties.MaxValue != 0 || properties.MinValue != 0;
        this.upDown.Minimum = bounded ? properties.MinValue : decimal.MinValue;
        this.upDown.Maximum = bounded ? properties.MaxValue : decimal.MaxValue;
        this.upDown.Increment = properties.Increment;
        this.upDown.DecimalPlaces = properties.IsFloatValue ? 2 : 0;
        this.upDown.ReadOnly = properties.ReadOnly;
        base.ApplyProperties();
    }
}
