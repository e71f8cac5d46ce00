// Stands in for DevExpress: the settings and events an editor shares with the grid and bar cells that use it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

public class RepositoryItem : Component, ISupportInitialize
{
    private bool readOnly;
    private bool enabled = true;
    private string nullText = string.Empty;
    private string nullValuePrompt = string.Empty;
    private bool nullValuePromptShowForEmptyValue;

    public RepositoryItem()
    {
        this.Appearance.Changed += (s, e) => this.OnPropertiesChanged();
    }

    /// <summary>Raised with the editor as sender when an editor that uses these settings changes its value.</summary>
    public event EventHandler EditValueChanged;

    public event ChangingEventHandler EditValueChanging;

    public event KeyEventHandler KeyDown;

    public event KeyEventHandler KeyUp;

    public event EventHandler Click;

    public event EventHandler DoubleClick;

    /// <summary>Raised when a setting that the editors show changes.</summary>
    public event EventHandler PropertiesChanged;

    public string Name { get; set; }

    public string NullValuePrompt
    {
        get => this.nullValuePrompt;
        set { this.nullValuePrompt = value; this.OnPropertiesChanged(); }
    }

    public bool NullValuePromptShowForEmptyValue
    {
        get => this.nullValuePromptShowForEmptyValue;
        set { this.nullValuePromptShowForEmptyValue = value; this.OnPropertiesChanged(); }
    }

    public object Tag { get; set; }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

    public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

    public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public bool AutoHeight { get; set; } = true;

    public BorderStyles BorderStyle { get; set; }

    public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;

    public bool AllowFocused { get; set; } = true;

    public FormatInfo DisplayFormat { get; } = new FormatInfo();

    public FormatInfo EditFormat { get; } = new FormatInfo();

    public bool ReadOnly
    {
        get => this.readOnly;
        set { this.readOnly = value; this.OnPropertiesChanged(); }
    }

    public bool Enabled
    {
        get => this.enabled;
        set { this.enabled = value; this.OnPropertiesChanged(); }
    }

    public string NullText
    {
        get => this.nullText;
        set { this.nullText = value ?? string.Empty; this.OnPropertiesChanged(); }
    }

    public bool IsLoading { get; private set; }

    public void BeginInit() => this.IsLoading = true;

    public void EndInit()
    {
        this.IsLoading = false;
        this.OnPropertiesChanged();
    }

    /// <summary>Takes over the settings that item's editors show.</summary>
    public virtual void Assign(RepositoryItem item)
    {
        this.readOnly = item.readOnly;
        this.enabled = item.enabled;
        this.nullText = item.nullText;
        this.AutoHeight = item.AutoHeight;
        this.BorderStyle = item.BorderStyle;
        this.Appearance.Assign(item.Appearance);
        this.OnPropertiesChanged();
    }

    /// <summary>New settings of the same kind that take over these.</summary>
    public virtual object Clone()
    {
        var copy = (RepositoryItem)Activator.CreateInstance(this.GetType());
        copy.Assign(this);
        return copy;
    }

    /// <summary>A new editor that works with these very settings, as a grid or bar cell uses it.</summary>
    public BaseEdit CreateEditor()
    {
        var editor = this.CreateEditorCore();
        editor.UseProperties(this);
        return editor;
    }

    /// <summary>The text an editor with these settings shows for value.</summary>
    public virtual string GetDisplayText(object value)
    {
        return value == null || value is DBNull ? this.NullText : this.DisplayFormat.GetDisplayText(value);
    }

    protected virtual BaseEdit CreateEditorCore() => new TextEdit();

    protected internal void OnPropertiesChanged()
    {
        if (!this.IsLoading)
        {
            this.PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    internal void RaiseEditValueChanged(BaseEdit editor) => this.EditValueChanged?.Invoke(editor, EventArgs.Empty);

    internal void RaiseEditValueChanging(BaseEdit editor, ChangingEventArgs e) => this.EditValueChanging?.Invoke(editor, e);

    internal void RaiseKeyDown(BaseEdit editor, KeyEventArgs e) => this.KeyDown?.Invoke(editor, e);

    internal void RaiseKeyUp(BaseEdit editor, KeyEventArgs e) => this.KeyUp?.Invoke(editor, e);

    internal void RaiseClick(BaseEdit editor, bool twice) => (twice ? this.DoubleClick : this.Click)?.Invoke(editor, EventArgs.Empty);
}
