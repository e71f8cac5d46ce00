// Stands in for DevExpress: a button shown beside the text of a button editor.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls;

public class EditorButton
{
    public EditorButton()
    {
    }

    public EditorButton(ButtonPredefines kind)
    {
        this.Kind = kind;
    }

    public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
        ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
        object tag, SuperToolTip superTip, bool enableImageTransparency)
    {
        this.Kind = kind;
        this.Caption = caption;
        this.Width = width;
        this.Enabled = enabled;
        this.Visible = visible;
        this.IsLeft = isLeft;
        this.ImageLocation = imageLocation;
        this.Image = image;
        this.Shortcut = shortcut;
        this.Appearance = appearance ?? new AppearanceObject();
        this.ToolTip = toolTip;
        this.Tag = tag;
        this.SuperTip = superTip;
    }

    public ButtonPredefines Kind { get; set; }

    public string Caption { get; set; } = string.Empty;

    public int Width { get; set; } = -1;

    public bool Enabled { get; set; } = true;

    public bool Visible { get; set; } = true;

    public bool IsLeft { get; set; }

    public ImageLocation ImageLocation { get; set; }

    public Image Image { get; set; }

    public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;

    public AppearanceObject Appearance { get; set; } = new AppearanceObject();

    public string ToolTip { get; set; }

    public object Tag { get; set; }

    public SuperToolTip SuperTip { get; set; }

    public int Index { get; internal set; }

    /// <summary>The text the button shows: its caption, else a sign for its kind.</summary>
    public string DisplayText => !string.IsNullOrEmpty(this.Caption) || this.Image != null ? this.Caption : this.Kind switch
    {
        ButtonPredefines.Combo or ButtonPredefines.Down or ButtonPredefines.DropDown => "▾",
        ButtonPredefines.Ellipsis => "…",
        ButtonPredefines.Close or ButtonPredefines.Delete or ButtonPredefines.Clear => "×",
        ButtonPredefines.Plus => "+",
        ButtonPredefines.Minus => "−",
        ButtonPredefines.Up => "▴",
        ButtonPredefines.OK => "✓",
        _ => "…",
    };
}

public class EditorButtonCollection : Collection<EditorButton>
{
    public event EventHandler CollectionChanged;

    public void AddRange(EditorButton[] buttons)
    {
        foreach (var button in buttons)
        {
            this.Add(button);
        }
    }

    protected override void InsertItem(int index, EditorButton item)
    {
        base.InsertItem(index, item);
        this.Renumber();
    }

    protected override void RemoveItem(int index)
    {
        base.RemoveItem(index);
        this.Renumber();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        this.Renumber();
    }

    private void Renumber()
    {
        for (int i = 0; i < this.Count; i++)
        {
            this[i].Index = i;
        }

        this.CollectionChanged?.Invoke(this, EventArgs.Empty);
    }
}

public class ButtonPressedEventArgs : EventArgs
{
    public ButtonPressedEventArgs(EditorButton button)
    {
        this.Button = button;
    }

    public EditorButton Button { get; }
}

public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
