// Stands in for DevExpress: the layout control that places its root group's items over its area.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout;

public class LayoutControl : Control, ISupportInitialize, IStyleController
{
    private LayoutControlGroup root;
    private bool arranging;

    public LayoutControl()
    {
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false };
    }

    public bool AllowCustomization { get; set; }

    public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public LayoutControlGroup Root
    {
        get => this.root;
        set
        {
            if (this.root != null)
            {
                this.root.RootOf = null;
            }
            this.root = value;
            if (value != null)
            {
                value.RootOf = this;
            }
            this.PerformLayout();
        }
    }

    public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType) => this.root.AddItem(item, baseItem, insertType);

    public void BeginUpdate() => this.SuspendLayout();

    public void EndUpdate() => this.ResumeLayout(true);

    public void BestFit() => this.PerformLayout();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        if (this.root == null || this.arranging)
        {
            return;
        }
        this.arranging = true;
        try
        {
            this.root.Arrange(this.ClientRectangle, this);
        }
        finally
        {
            this.arranging = false;
        }
    }
}

public class OptionsCustomizationForm
{
    public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
}
