// Stands in for DevExpress: a tab control on a WinForms TabControl; switching pages raises SelectedPageChanging, Selecting and SelectedPageChanged.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab;

public enum TabHeaderLocation { Top, Bottom, Left, Right }

public enum TabOrientation { Default, Horizontal, Vertical }

public enum TabPageImagePosition { None, Near, Far, Center }

public class TabPageChangedEventArgs : EventArgs
{
    public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
    {
        this.PrevPage = prevPage;
        this.Page = page;
    }

    public XtraTabPage PrevPage { get; }

    public XtraTabPage Page { get; }
}

public class TabPageChangingEventArgs : TabPageChangedEventArgs
{
    public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        : base(prevPage, page)
    {
    }

    public bool Cancel { get; set; }
}

public class TabPageCancelEventArgs : EventArgs
{
    public TabPageCancelEventArgs(XtraTabPage page, bool cancel)
    {
        this.Page = page;
        this.Cancel = cancel;
    }

    public XtraTabPage Page { get; }

    public bool Cancel { get; set; }
}

public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);

public class XtraTabPage : TabPage
{
    public PageAppearance Appearance { get; } = new PageAppearance();

    public Image Image { get; set; }

    public string Tooltip { get; set; }
}

public class PageAppearance
{
    public AppearanceObject Header { get; } = new AppearanceObject();

    public AppearanceObject HeaderActive { get; } = new AppearanceObject();

    public AppearanceObject PageClient { get; } = new AppearanceObject();
}

public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
{
    private XtraTabPage shownPage;
    private DefaultBoolean showTabHeader = DefaultBoolean.Default;
    private TabHeaderLocation headerLocation;

    public event TabPageChangedEventHandler SelectedPageChanged;

    public event TabPageChangingEventHandler SelectedPageChanging;

    public new event TabPageCancelEventHandler Selecting;

    public BorderStyles BorderStyle { get; set; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public BorderStyles BorderStylePage { get; set; }

    public TabOrientation HeaderOrientation { get; set; }

    public TabPageImagePosition PageImagePosition { get; set; }

    public DefaultBoolean ShowHeaderFocus { get; set; }

    public ToolTipController ToolTipController { get; set; }

    public PageAppearance AppearancePage { get; } = new PageAppearance();

    public XtraTabPage SelectedTabPage
    {
        get => this.SelectedTab as XtraTabPage;
        set => this.SelectedTab = value;
    }

    public int SelectedTabPageIndex
    {
        get => this.SelectedIndex;
        set => this.SelectedIndex = value;
    }

    public DefaultBoolean MultiLine
    {
        get => this.Multiline ? DefaultBoolean.True : DefaultBoolean.False;
        set => this.Multiline = value == DefaultBoolean.True;
    }

    public TabHeaderLocation HeaderLocation
    {
        get => this.headerLocation;
        set
        {
            this.headerLocation = value;
            this.Alignment = (TabAlignment)(int)value;
        }
    }

    /// <summary>False hides the page headers; the pages are then switched only from code.</summary>
    public DefaultBoolean ShowTabHeader
    {
        get => this.showTabHeader;
        set
        {
            this.showTabHeader = value;
            bool hidden = value == DefaultBoolean.False;
            this.Appearance = hidden ? TabAppearance.FlatButtons : TabAppearance.Normal;
            this.SizeMode = hidden ? TabSizeMode.Fixed : TabSizeMode.Normal;
            this.ItemSize = hidden ? new Size(0, 1) : new Size(0, 18);
        }
    }

    /// <summary>What lies at point (in client coordinates): a page header or the page.</summary>
    public XtraTabHitInfo CalcHitInfo(Point point)
    {
        for (int i = 0; i < this.TabCount; i++)
        {
            if (this.GetTabRect(i).Contains(point))
            {
                return new XtraTabHitInfo(XtraTabHitTest.PageHeader, this.TabPages[i] as XtraTabPage);
            }
        }

        return new XtraTabHitInfo(this.DisplayRectangle.Contains(point) ? XtraTabHitTest.PageClient : XtraTabHitTest.None, null);
    }

    protected override void OnSelecting(TabControlCancelEventArgs e)
    {
        base.OnSelecting(e);
        if (e.Cancel || e.Action != TabControlAction.Selecting)
        {
            return;
        }

        var page = e.TabPage as XtraTabPage;
        var changing = new TabPageChangingEventArgs(this.shownPage, page);
        this.SelectedPageChanging?.Invoke(this, changing);
        var selecting = new TabPageCancelEventArgs(page, changing.Cancel);
        this.Selecting?.Invoke(this, selecting);
        e.Cancel = selecting.Cancel;
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        var previous = this.shownPage;
        this.shownPage = this.SelectedTabPage;
        if (previous != this.shownPage)
        {
            this.SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, this.shownPage));
        }
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        this.shownPage ??= this.SelectedTabPage;
    }
}
