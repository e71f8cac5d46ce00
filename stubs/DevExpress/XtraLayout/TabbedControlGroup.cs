// Stands in for DevExpress: layout groups shown as the pages of a tab control.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraLayout;

public class TabbedControlGroup : BaseLayoutItem
{
    private readonly TabControl tabs = new TabControl();
    private int selectedIndex;

    public TabbedControlGroup()
    {
        this.TabPages = new OwnedCollection<BaseLayoutItem>(page => page.Holder = this);
        this.tabs.SelectedIndexChanged += (sender, e) => this.selectedIndex = this.tabs.SelectedIndex;
    }

    public OwnedCollection<BaseLayoutItem> TabPages { get; }

    public int SelectedTabPageIndex
    {
        get => this.selectedIndex;
        set
        {
            this.selectedIndex = value;
            if (value < this.tabs.TabCount)
            {
                this.tabs.SelectedIndex = value;
            }
        }
    }

    public LayoutControlGroup SelectedTabPage
    {
        get => this.selectedIndex >= 0 && this.selectedIndex < this.TabPages.Count ? this.TabPages[this.selectedIndex] as LayoutControlGroup : null;
        set => this.SelectedTabPageIndex = this.TabPages.IndexOf(value);
    }

    /// <summary>Shows one tab page for each page group and places the group's items on it.</summary>
    internal override void Arrange(Rectangle bounds, Control host)
    {
        base.Arrange(bounds, host);
        LayoutControlItem.Adopt(host, this.tabs);
        this.tabs.Bounds = this.Inner(bounds);
        this.tabs.Visible = true;
        var groups = this.TabPages.OfType<LayoutControlGroup>().ToList();
        while (this.tabs.TabPages.Count > groups.Count)
        {
            this.tabs.TabPages.RemoveAt(this.tabs.TabPages.Count - 1);
        }
        for (var i = 0; i < groups.Count; i++)
        {
            if (i == this.tabs.TabPages.Count)
            {
                // A new page keeps its 200x100 until the tab control sizes it: its items are placed again then.
                this.tabs.TabPages.Add(new TabPage());
                this.tabs.TabPages[i].SizeChanged += (sender, e) => this.Relayout();
            }
            var page = this.tabs.TabPages[i];
            page.Text = groups[i].Text;
            groups[i].ArrangeItems(page.ClientRectangle, page);
        }
        if (this.selectedIndex < this.tabs.TabCount && this.tabs.SelectedIndex != this.selectedIndex)
        {
            this.tabs.SelectedIndex = this.selectedIndex;
        }
    }

    internal override void SetShown(bool shown)
    {
        this.tabs.Visible = shown;
    }
}
