// Stands in for DevExpress: appearance settings (colours, font, text options); they are kept, and controls apply the basic ones.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils;

public class AppearanceOptions
{
    public bool UseFont { get; set; }

    public bool UseForeColor { get; set; }

    public bool UseBackColor { get; set; }

    public bool UseBorderColor { get; set; }

    public bool UseTextOptions { get; set; }

    public bool UseImage { get; set; }
}

public class TextOptions
{
    public HorzAlignment HAlignment { get; set; }

    public VertAlignment VAlignment { get; set; }

    public WordWrap WordWrap { get; set; }

    public Trimming Trimming { get; set; }
}

public class AppearanceObject
{
    private Font font;
    private Color foreColor;
    private Color backColor;

    public event EventHandler Changed;

    public AppearanceOptions Options { get; } = new AppearanceOptions();

    public TextOptions TextOptions { get; } = new TextOptions();

    public Font Font
    {
        get => this.font ?? System.Windows.Forms.Control.DefaultFont;
        set { this.font = value; this.Options.UseFont = value != null; this.OnChanged(); }
    }

    public Color ForeColor
    {
        get => this.foreColor;
        set { this.foreColor = value; this.Options.UseForeColor = !value.IsEmpty; this.OnChanged(); }
    }

    public Color BackColor
    {
        get => this.backColor;
        set { this.backColor = value; this.Options.UseBackColor = !value.IsEmpty; this.OnChanged(); }
    }

    public Color BackColor2 { get; set; }

    public Color BorderColor { get; set; }

    public LinearGradientMode GradientMode { get; set; }

    public Image Image { get; set; }

    public float FontSizeDelta { get; set; }

    public FontStyle FontStyleDelta { get; set; }

    public void Assign(AppearanceObject source)
    {
        this.font = source.font;
        this.foreColor = source.foreColor;
        this.backColor = source.backColor;
        this.BackColor2 = source.BackColor2;
        this.BorderColor = source.BorderColor;
        this.Image = source.Image;
        this.OnChanged();
    }

    public void Reset()
    {
        this.font = null;
        this.foreColor = Color.Empty;
        this.backColor = Color.Empty;
        this.OnChanged();
    }

    /// <summary>Puts the colours and font that are set onto a WinForms control.</summary>
    public void ApplyTo(System.Windows.Forms.Control control)
    {
        if (this.font != null)
        {
            control.Font = this.font;
        }

        if (!this.foreColor.IsEmpty)
        {
            control.ForeColor = this.foreColor;
        }

        if (!this.backColor.IsEmpty && this.backColor.A == 255)
        {
            control.BackColor = this.backColor;
        }
    }

    private void OnChanged() => this.Changed?.Invoke(this, EventArgs.Empty);
}

public class SerializableAppearanceObject : AppearanceObject
{
}
