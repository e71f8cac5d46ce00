// Stands in for DevExpress: a panel and a captioned group panel on WinForms ones.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
{
    private BorderStyles borderStyle;

    public PanelControl()
    {
        this.Appearance.Changed += (s, e) => this.Appearance.ApplyTo(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public new BorderStyles BorderStyle
    {
        get => this.borderStyle;
        set
        {
            this.borderStyle = value;
            base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}
