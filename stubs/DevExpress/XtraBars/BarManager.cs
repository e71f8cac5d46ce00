// Stands in for DevExpress: the bar manager that puts its bars on its form and reports item clicks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars;

public class BarManager : Component, ISupportInitialize, IDXMenuManager
{
    private Control form;
    private bool initializing;

    public BarManager()
    {
        this.Bars = new OwnedCollection<Bar>(bar =>
        {
            bar.Manager = this;
            this.Arrange();
        });
        this.Items = new BarItems(item => item.Manager = this);
        this.DockControls = new OwnedCollection<BarDockControl>(dock => dock.Manager = this);
    }

    public BarManager(IContainer container)
        : this()
    {
        container?.Add(this);
    }

    public OwnedCollection<Bar> Bars { get; }

    public BarItems Items { get; }

    public OwnedCollection<BarDockControl> DockControls { get; }

    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

    public Bar MainMenu { get; set; }

    public Bar StatusBar { get; set; }

    public int MaxItemId { get; set; }

    public bool AllowCustomization { get; set; }

    public bool AllowMoveBarOnToolbar { get; set; }

    public bool AllowQuickCustomization { get; set; }

    public bool AllowShowToolbarsPopup { get; set; }

    public bool AllowItemAnimatedHighlighting { get; set; }

    public bool CloseButtonAffectAllTabs { get; set; }

    public ToolTipController ToolTipController { get; set; }

    /// <summary>The edit link whose editor last had the focus.</summary>
    public BarEditItemLink ActiveEditItemLink { get; internal set; }

    public BaseEdit ActiveEditor => this.ActiveEditItemLink?.ActiveEditor;

    /// <summary>The form or control whose edges take the bars.</summary>
    public Control Form
    {
        get => this.form;
        set
        {
            this.form = value;
            this.Arrange();
        }
    }

    public event ItemClickEventHandler ItemClick;

    public event BarItemCustomDrawEventHandler CustomDrawItem;

    public void CloseMenus()
    {
        foreach (var bar in this.Bars.Where(bar => bar.HasStrip))
        {
            foreach (var item in bar.Strip.Items.OfType<ToolStripDropDownItem>())
            {
                item.HideDropDown();
            }
        }
    }

    public void BeginInit()
    {
        this.initializing = true;
    }

    public void EndInit()
    {
        this.initializing = false;
        this.Arrange();
    }

    internal void RaiseItemClick(ItemClickEventArgs args) => this.ItemClick?.Invoke(this, args);

    internal void AttachCustomDraw(ToolStripItem item)
    {
        item.Paint += (sender, e) => this.CustomDrawItem?.Invoke(this, new BarItemCustomDrawEventArgs(item, e.Graphics));
    }

    /// <summary>Puts each bar's strip into the dock control of its side, rows from the edge inwards.</summary>
    private void Arrange()
    {
        if (this.initializing || this.form == null)
        {
            return;
        }
        foreach (var bar in this.Bars.OrderBy(bar => bar.DockRow).ThenBy(bar => bar.DockCol))
        {
            var dock = this.DockControlFor(bar.DockStyle);
            var strip = bar.Strip;
            strip.Dock = dock.Dock == DockStyle.Top || dock.Dock == DockStyle.Bottom ? DockStyle.Top : DockStyle.Left;
            dock.Controls.Add(strip);
            dock.Controls.SetChildIndex(strip, 0);
            if (strip is MenuStrip menu && this.form is Form owner)
            {
                owner.MainMenuStrip = menu;
            }
        }
    }

    private BarDockControl DockControlFor(BarDockStyle style)
    {
        var side = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
        var dock = this.DockControls.FirstOrDefault(control => control.Dock == side) ?? this.DockControls.FirstOrDefault(control => control.Dock == DockStyle.None);
        if (dock == null)
        {
            dock = new BarDockControl();
            this.DockControls.Add(dock);
        }
        dock.Dock = side;
        if (dock.Parent == null)
        {
            this.form.Controls.Add(dock);
        }
        return dock;
    }
}

/// <summary>A list that tells its owner of each element added.</summary>
public class OwnedCollection<T> : Collection<T>
{
    private readonly Action<T> added;

    internal OwnedCollection(Action<T> added)
    {
        this.added = added;
    }

    public void AddRange(IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            this.Add(item);
        }
    }

    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        this.added(item);
    }
}

public class BarItems : OwnedCollection<BarItem>
{
    internal BarItems(Action<BarItem> added)
        : base(added)
    {
    }

    public BarItem this[string name] => this.FirstOrDefault(item => item.Name == name);
}
