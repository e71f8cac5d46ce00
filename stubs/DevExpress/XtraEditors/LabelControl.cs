// Stands in for DevExpress: a label on a WinForms Label; its Appearance gives font, colours, image and alignment.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public class LabelControl : Label
{
    private LabelAutoSizeMode autoSizeMode;
    private BorderStyles borderStyle;
    private ImageAlignToText imageAlignToText;

    public LabelControl()
    {
        this.AutoSize = true;
        this.Appearance.Changed += (s, e) => this.ApplyAppearance();
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public IStyleController StyleController { get; set; }

    public bool AllowHtmlString { get; set; }

    public string ToolTip { get; set; }

    public SuperToolTip SuperTip { get; set; }

    public bool LineVisible { get; set; }

    public LabelAutoSizeMode AutoSizeMode
    {
        get => this.autoSizeMode;
        set { this.autoSizeMode = value; this.AutoSize = value != LabelAutoSizeMode.None; }
    }

    public new BorderStyles BorderStyle
    {
        get => this.borderStyle;
        set
        {
            this.borderStyle = value;
            base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public ImageAlignToText ImageAlignToText
    {
        get => this.imageAlignToText;
        set { this.imageAlignToText = value; this.ApplyAppearance(); }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        this.ApplyAppearance();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (!this.AllowHtmlString)
        {
            base.OnPaint(e);
            return;
        }

        // HTML tags only style the text; the text is drawn without them.
        string text = Regex.Replace(this.Text ?? string.Empty, "<[^>]*>", string.Empty);
        TextRenderer.DrawText(e.Graphics, text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.WordBreak);
    }

    private void ApplyAppearance()
    {
        this.Appearance.ApplyTo(this);
        if (this.Appearance.Image != null)
        {
            this.Image = this.Appearance.Image;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(this.Image.Width + 4, 0, 0, 0);
        }

        var horizontal = this.Appearance.TextOptions.HAlignment;
        if (horizontal != HorzAlignment.Default)
        {
            this.TextAlign = horizontal switch
            {
                HorzAlignment.Center => ContentAlignment.MiddleCenter,
                HorzAlignment.Far => ContentAlignment.MiddleRight,
                _ => ContentAlignment.MiddleLeft,
            };
        }
    }
}
