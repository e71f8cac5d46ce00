// Stands in for DevExpress: the base of the editors; it hosts a WinForms control and holds EditValue.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class BaseControl : Control
{
    private ToolTipController toolTipController;
    private string toolTip;

    public BaseControl()
    {
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    }

    public IStyleController StyleController { get; set; }

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public SuperToolTip SuperTip { get; set; }

    public string ToolTipTitle { get; set; }

    public string ToolTip
    {
        get => this.toolTip;
        set { this.toolTip = value; this.ShownToolTips.SetToolTip(this, value); }
    }

    public ToolTipController ToolTipController
    {
        get => this.toolTipController;
        set { this.toolTipController = value; value?.AddClientControl(this); }
    }

    private ToolTipController ShownToolTips => this.toolTipController ?? ToolTipController.DefaultController;
}

public class BaseEdit : BaseControl
{
    private RepositoryItem properties;
    private object editValue;
    private bool updating;
    private bool popupTakesKey;

    public BaseEdit()
    {
        this.properties = this.CreateRepositoryItem();
        this.properties.PropertiesChanged += this.HandlePropertiesChanged;
    }

    public event EventHandler EditValueChanged;

    public event ChangingEventHandler EditValueChanging;

    public RepositoryItem Properties => this.properties;

    public IDXMenuManager MenuManager { get; set; }

    public string ErrorText { get; set; }

    public object OldEditValue { get; private set; }

    public bool IsModified { get; set; }

    public virtual bool ReadOnly
    {
        get => this.properties.ReadOnly;
        set => this.properties.ReadOnly = value;
    }

    [Bindable(true)]
    public virtual object EditValue
    {
        get => this.editValue;
        set => this.ChangeEditValue(value, true);
    }

    /// <summary>The text shown for the value.</summary>
    public virtual string EditorText => this.properties.GetDisplayText(this.editValue);

    /// <summary>The WinForms control that shows and edits the value.</summary>
    protected Control Inner { get; private set; }

    /// <summary>The height the editor shows: a single-line box keeps its own height in a taller place.</summary>
    internal int ShownHeight => this.Inner?.Height ?? this.Height;

    /// <summary>Whether Return is a key of the editor rather than of its container (set for an editor in a bar or menu).</summary>
    internal bool TakesReturn { get; set; }

    /// <summary>Raises Validating and, where nothing cancels, Validated.</summary>
    public bool DoValidate()
    {
        var args = new CancelEventArgs();
        this.OnValidating(args);
        if (!args.Cancel)
        {
            this.OnValidated(EventArgs.Empty);
        }

        return !args.Cancel;
    }

    protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

    /// <summary>Hosts control as the editor's face and passes its keys and clicks on as the editor's.</summary>
    protected void SetInner(Control control)
    {
        this.Inner = control;
        control.Dock = DockStyle.Fill;
        // Return that picks from the open popup is the popup's own: the editor's KeyDown does not see it.
        control.PreviewKeyDown += (s, e) => { e.IsInputKey |= e.KeyCode == Keys.Return && this.TakesReturn; this.popupTakesKey = e.KeyCode == Keys.Return && this is PopupBaseEdit { IsPopupOpen: true }; this.OnPreviewKeyDown(e); };
        control.KeyDown += (s, e) => { if (!this.popupTakesKey) { this.OnKeyDown(e); this.properties.RaiseKeyDown(this, e); } };
        control.KeyUp += (s, e) => { this.OnKeyUp(e); this.properties.RaiseKeyUp(this, e); };
        control.KeyPress += (s, e) => this.OnKeyPress(e);
        control.Click += (s, e) => { this.OnClick(e); this.properties.RaiseClick(this, false); };
        control.DoubleClick += (s, e) => { this.OnDoubleClick(e); this.properties.RaiseClick(this, true); };
        control.MouseDown += (s, e) => this.OnMouseDown(e);
        control.MouseUp += (s, e) => this.OnMouseUp(e);
        control.MouseClick += (s, e) => this.OnMouseClick(e);
        this.Controls.Add(control);
        this.ApplyProperties();
    }

    /// <summary>Sets the value; fromCode tells that the value did not come from the hosted control, which is then updated.</summary>
    protected bool ChangeEditValue(object value, bool fromCode)
    {
        if (Equals(value, this.editValue))
        {
            return true;
        }

        var args = new ChangingEventArgs(this.editValue, value);
        this.properties.RaiseEditValueChanging(this, args);
        this.EditValueChanging?.Invoke(this, args);
        if (args.Cancel)
        {
            if (!fromCode)
            {
                this.ShowEditValue();
            }

            return false;
        }

        this.OldEditValue = this.editValue;
        this.editValue = args.NewValue;
        this.IsModified = !fromCode;
        if (fromCode || !Equals(args.NewValue, value))
        {
            this.ShowEditValue();
        }

        this.OnEditValueChanged();
        return true;
    }

    protected virtual void OnEditValueChanged()
    {
        this.EditValueChanged?.Invoke(this, EventArgs.Empty);
        this.properties.RaiseEditValueChanged(this);
    }

    /// <summary>Puts the value into the hosted control without raising the editor's events again.</summary>
    protected void ShowEditValue()
    {
        if (this.updating)
        {
            return;
        }

        this.updating = true;
        try
        {
            this.ShowEditValueCore();
        }
        finally
        {
            this.updating = false;
        }
    }

    protected virtual void ShowEditValueCore()
    {
        if (this.Inner != null)
        {
            this.Inner.Text = this.EditorText;
        }
    }

    /// <summary>Whether the hosted control is being set from the value (its change events are then not the user's).</summary>
    protected bool IsUpdating => this.updating;

    protected virtual void ApplyProperties()
    {
        if (this.Inner == null)
        {
            return;
        }

        this.properties.Appearance.ApplyTo(this.Inner);
        this.Inner.Enabled = this.properties.Enabled;
        this.ShowEditValue();
    }

    internal void UseProperties(RepositoryItem item)
    {
        this.properties.PropertiesChanged -= this.HandlePropertiesChanged;
        this.properties = item;
        item.PropertiesChanged += this.HandlePropertiesChanged;
        this.ApplyProperties();
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        this.Inner?.Focus();
    }

    private void HandlePropertiesChanged(object sender, EventArgs e) => this.ApplyProperties();
}
