// Stands in for DevExpress: the skinned form and user control, here plain WinForms ones that keep their look-and-feel settings.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors;

public class XtraForm : Form
{
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public DefaultBoolean AllowFormSkin { get; set; } = DefaultBoolean.Default;

    private bool closeBox = true;

    /// <summary>False greys out the window's close button (the class style CS_NOCLOSE).</summary>
    public bool CloseBox
    {
        get => this.closeBox;
        set
        {
            this.closeBox = value;
            if (this.IsHandleCreated)
            {
                this.RecreateHandle();
            }
        }
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            if (!this.closeBox)
            {
                createParams.ClassStyle |= 0x200;
            }
            return createParams;
        }
    }
}

public class XtraUserControl : UserControl
{
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
}
