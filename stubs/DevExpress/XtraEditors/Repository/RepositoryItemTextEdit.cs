// Stands in for DevExpress: the settings of text, memo, button and spin editors.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository;

public class RepositoryItemTextEdit : RepositoryItem
{
    private int maxLength;
    private char passwordChar;

    public MaskProperties Mask { get; } = new MaskProperties();

    public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

    public CharacterCasing CharacterCasing { get; set; }

    public bool UseSystemPasswordChar { get; set; }

    public int MaxLength
    {
        get => this.maxLength;
        set { this.maxLength = value; this.OnPropertiesChanged(); }
    }

    public char PasswordChar
    {
        get => this.passwordChar;
        set { this.passwordChar = value; this.OnPropertiesChanged(); }
    }

    protected override BaseEdit CreateEditorCore() => new TextEdit();
}

public class RepositoryItemMemoEdit : RepositoryItemTextEdit
{
    public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

    public bool WordWrap { get; set; } = true;

    protected override BaseEdit CreateEditorCore() => new MemoEdit();
}

public class RepositoryItemButtonEdit : RepositoryItemTextEdit
{
    private TextEditStyles textEditStyle;

    public RepositoryItemButtonEdit()
    {
        this.Buttons.CollectionChanged += (s, e) => this.OnPropertiesChanged();
    }

    /// <summary>Raised with the editor (or the cell that hosts these settings) as sender.</summary>
    public event ButtonPressedEventHandler ButtonClick;

    public event ButtonPressedEventHandler ButtonPressed;

    public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

    public BorderStyles ButtonsStyle { get; set; }

    public TextEditStyles TextEditStyle
    {
        get => this.textEditStyle;
        set { this.textEditStyle = value; this.OnPropertiesChanged(); }
    }

    public override void Assign(RepositoryItem item)
    {
        base.Assign(item);
        if (item is RepositoryItemButtonEdit source)
        {
            this.textEditStyle = source.textEditStyle;
            this.ButtonsStyle = source.ButtonsStyle;
            this.Buttons.Clear();
            foreach (var button in source.Buttons)
            {
                this.Buttons.Add(new EditorButton { Kind = button.Kind, Caption = button.Caption, Width = button.Width, Visible = button.Visible, IsLeft = button.IsLeft, ImageLocation = button.ImageLocation, Image = button.Image, Tag = button.Tag });
            }
        }
    }

    /// <summary>Raises ButtonPressed and ButtonClick for a press of button.</summary>
    public void PerformClick(object sender, EditorButton button)
    {
        var args = new ButtonPressedEventArgs(button);
        this.ButtonPressed?.Invoke(sender, args);
        this.ButtonClick?.Invoke(sender, args);
    }

    protected override BaseEdit CreateEditorCore() => new ButtonEdit();
}

public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
{
    public bool IsFloatValue { get; set; } = true;

    public decimal MinValue { get; set; }

    public decimal MaxValue { get; set; }

    public decimal Increment { get; set; } = 1;

    protected override BaseEdit CreateEditorCore() => new SpinEdit();
}

public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
{
}
