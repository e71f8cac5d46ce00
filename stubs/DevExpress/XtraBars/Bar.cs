// Stands in for DevExpress: a bar, shown as a tool strip, menu strip or status strip in a dock control.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars;

public class Bar : Component
{
    private ToolStrip strip;
    private string text;
    private bool visible = true;

    public Bar()
    {
        this.ItemLinks = new BarItemLinkCollection(this.ForceUpdateBar);
        this.LinksPersistInfo = new LinksInfo(this.ItemLinks);
    }

    public BarManager Manager { get; internal set; }

    public string BarName { get; set; }

    public BarDockStyle DockStyle { get; set; }

    public BarCanDockStyle CanDockStyle { get; set; }

    public int DockCol { get; set; }

    public int DockRow { get; set; }

    public Point FloatLocation { get; set; }

    public DefaultBoolean HideWhenMerging { get; set; }

    public int BarItemHorzIndent { get; set; }

    public BarOptions OptionsBar { get; } = new BarOptions();

    public BarItemLinkCollection ItemLinks { get; }

    public LinksInfo LinksPersistInfo { get; }

    public string Text
    {
        get => this.text;
        set
        {
            this.text = value;
            if (this.strip != null)
            {
                this.strip.Text = value;
            }
        }
    }

    public bool Visible
    {
        get => this.visible;
        set
        {
            this.visible = value;
            if (this.strip != null)
            {
                this.strip.Visible = value;
            }
        }
    }

    internal bool HasStrip => this.strip != null;

    /// <summary>
    /// The strip: a menu strip for the manager's main menu, a status strip for its status bar, else a tool strip;
    /// a multi-line bar's strip wraps its items onto further rows (a tool strip for the status bar: Mono's status strip keeps one row).
    /// </summary>
    internal ToolStrip Strip
    {
        get
        {
            if (this.strip == null)
            {
                this.strip = this.Manager?.MainMenu == this ? new MenuStrip() : this.Manager?.StatusBar == this && !this.OptionsBar.MultiLine ? new StatusStrip() : new ToolStrip();
                if (this.OptionsBar.MultiLine)
                {
                    this.strip.LayoutStyle = ToolStripLayoutStyle.Flow;
                }
                this.strip.Text = this.text;
                this.strip.Visible = this.visible;
                this.strip.GripStyle = ToolStripGripStyle.Hidden;
                this.ItemLinks.Fill(this.strip.Items, false, this.OptionsBar.MultiLine);
            }
            return this.strip;
        }
    }

    public Control GetBarControl() => this.Strip;

    public void ForceUpdateBar()
    {
        if (this.strip != null)
        {
            this.ItemLinks.Fill(this.strip.Items, false, this.OptionsBar.MultiLine);
        }
    }
}

public class BarOptions
{
    public bool AllowQuickCustomization { get; set; }

    public bool DisableClose { get; set; }

    public bool DisableCustomization { get; set; }

    public bool DrawDragBorder { get; set; }

    public bool DrawSizeGrip { get; set; }

    public bool MultiLine { get; set; }

    public bool UseWholeRow { get; set; }

    public bool RotateWhenVertical { get; set; }

    public int MinHeight { get; set; }
}
