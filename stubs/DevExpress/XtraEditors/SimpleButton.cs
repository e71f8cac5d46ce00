// Stands in for DevExpress: a push button on a WinForms Button.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors;

public class SimpleButton : Button
{
    private ImageLocation imageLocation;
    private ToolTipController toolTipController;

    public SimpleButton()
    {
        this.Appearance.Changed += (s, e) => this.Appearance.ApplyTo(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public IStyleController StyleController { get; set; }

    public SuperToolTip SuperTip { get; set; }

    public string ToolTip { get; set; }

    public bool AllowFocus { get; set; } = true;

    public ToolTipController ToolTipController
    {
        get => this.toolTipController;
        set { this.toolTipController = value; value?.SetToolTip(this, this.ToolTip ?? this.SuperTip?.ToString()); }
    }

    public ImageLocation ImageLocation
    {
        get => this.imageLocation;
        set
        {
            this.imageLocation = value;
            this.ImageAlign = value switch
            {
                ImageLocation.MiddleLeft => ContentAlignment.MiddleLeft,
                ImageLocation.MiddleRight => ContentAlignment.MiddleRight,
                ImageLocation.TopCenter => ContentAlignment.TopCenter,
                ImageLocation.BottomCenter => ContentAlignment.BottomCenter,
                _ => ContentAlignment.MiddleCenter,
            };
            this.TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
        }
    }
}
