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
}

public class XtraUserControl : UserControl
{
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
}
