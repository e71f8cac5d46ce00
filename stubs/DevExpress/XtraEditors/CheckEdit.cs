// Stands in for DevExpress: a check box editor and a toggle switch; EditValue is whether it is checked.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class CheckEdit : BaseEdit
{
    public CheckEdit()
    {
        this.CheckBox.CheckedChanged += (s, e) =>
        {
            if (!this.IsUpdating)
            {
                this.ChangeEditValue(this.CheckBox.Checked, false);
            }
        };
        this.SetInner(this.CheckBox);
        this.EditValue = false;
    }

    public event EventHandler CheckedChanged;

    public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

    public bool Checked
    {
        get => this.EditValue is bool value && value;
        set => this.EditValue = value;
    }

    public override string Text
    {
        get => this.Properties?.Caption;
        set { this.Properties.Caption = value; this.ApplyProperties(); }
    }

    protected CheckBox CheckBox { get; } = new CheckBox();

    /// <summary>The size DevExpress gives a check editor that is given none.</summary>
    protected override System.Drawing.Size DefaultSize => new System.Drawing.Size(75, 19);

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

    protected override void OnEditValueChanged()
    {
        base.OnEditValueChanged();
        this.CheckedChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void ShowEditValueCore() => this.CheckBox.Checked = this.Checked;

    protected override void ApplyProperties()
    {
        this.CheckBox.Text = this.Properties.Caption;
        this.CheckBox.Enabled = !this.Properties.ReadOnly;
        base.ApplyProperties();
    }
}

public class ToggleSwitch : CheckEdit
{
    public ToggleSwitch()
    {
        this.CheckBox.Appearance = Appearance.Button;
        this.CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }

    public event EventHandler Toggled;

    public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;

    public bool IsOn
    {
        get => this.Checked;
        set => this.Checked = value;
    }

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemToggleSwitch();

    protected override void OnEditValueChanged()
    {
        base.OnEditValueChanged();
        this.ShowEditValue();
        this.Toggled?.Invoke(this, EventArgs.Empty);
    }

    protected override void ShowEditValueCore()
    {
        base.ShowEditValueCore();
        var properties = this.Properties;
        this.CheckBox.Text = properties.ShowText ? (this.IsOn ? properties.OnText : properties.OffText) : string.Empty;
    }
}
