// Stands in for DevExpress: the settings of check, toggle, picture and progress editors.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

public class RepositoryItemCheckEdit : RepositoryItem
{
    public string Caption { get; set; } = string.Empty;

    public HorzAlignment GlyphAlignment { get; set; }

    protected override BaseEdit CreateEditorCore() => new CheckEdit();
}

public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
{
    public string OnText { get; set; } = "On";

    public string OffText { get; set; } = "Off";

    public bool ShowText { get; set; } = true;

    protected override BaseEdit CreateEditorCore() => new ToggleSwitch();
}

public class RepositoryItemPictureEdit : RepositoryItem
{
    private PictureSizeMode sizeMode;
    private int zoomPercent = 100;

    public PictureSizeMode SizeMode
    {
        get => this.sizeMode;
        set { this.sizeMode = value; this.OnPropertiesChanged(); }
    }

    public int ZoomPercent
    {
        get => this.zoomPercent;
        set { this.zoomPercent = value; this.OnPropertiesChanged(); }
    }

    public bool ShowMenu { get; set; } = true;

    public DefaultBoolean ShowZoomSubMenu { get; set; }

    public bool ShowScrollBars { get; set; }

    public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;

    protected override BaseEdit CreateEditorCore() => new PictureEdit();
}

public class RepositoryItemBaseProgressBar : RepositoryItem
{
    public Color StartColor { get; set; }

    public Color EndColor { get; set; }

    public bool ShowTitle { get; set; }
}

public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
{
    private int minimum;
    private int maximum = 100;

    public int Minimum
    {
        get => this.minimum;
        set { this.minimum = value; this.OnPropertiesChanged(); }
    }

    public int Maximum
    {
        get => this.maximum;
        set { this.maximum = value; this.OnPropertiesChanged(); }
    }

    public int Step { get; set; } = 10;

    public bool PercentView { get; set; } = true;

    protected override BaseEdit CreateEditorCore() => new ProgressBarControl();
}

public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
{
    public int MarqueeAnimationSpeed { get; set; } = 100;

    protected override BaseEdit CreateEditorCore() => new MarqueeProgressBarControl();
}
