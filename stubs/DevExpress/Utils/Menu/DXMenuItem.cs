// Stands in for DevExpress: menu items and a popup menu shown as a WinForms context menu.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu;

public class DXMenuItem
{
    public DXMenuItem()
    {
    }

    public DXMenuItem(string caption)
    {
        this.Caption = caption;
    }

    public DXMenuItem(string caption, EventHandler click)
        : this(caption)
    {
        this.Click += click;
    }

    public DXMenuItem(string caption, EventHandler click, Image image)
        : this(caption, click)
    {
        this.Image = image;
    }

    public event EventHandler Click;

    public string Caption { get; set; }

    public object Tag { get; set; }

    public bool Visible { get; set; } = true;

    public bool Enabled { get; set; } = true;

    public bool BeginGroup { get; set; }

    public Image Image { get; set; }

    /// <summary>Raises Click as a pick of the item does.</summary>
    public void PerformClick() => this.Click?.Invoke(this, EventArgs.Empty);

    internal virtual ToolStripItem CreateStripItem()
    {
        var item = new ToolStripMenuItem(this.Caption, this.Image) { Enabled = this.Enabled, Tag = this };
        item.Click += (s, e) => this.PerformClick();
        return item;
    }
}

public class DXMenuCheckItem : DXMenuItem
{
    public DXMenuCheckItem()
    {
    }

    public DXMenuCheckItem(string caption, bool check)
        : base(caption)
    {
        this.Checked = check;
    }

    public event EventHandler CheckedChanged;

    public bool Checked { get; set; }

    internal override ToolStripItem CreateStripItem()
    {
        var item = (ToolStripMenuItem)base.CreateStripItem();
        item.Checked = this.Checked;
        item.Click += (s, e) => { this.Checked = !this.Checked; this.CheckedChanged?.Invoke(this, EventArgs.Empty); };
        return item;
    }
}

public class DXMenuItemCollection : Collection<DXMenuItem>
{
}

public class DXSubMenuItem : DXMenuItem
{
    public DXSubMenuItem()
    {
    }

    public DXSubMenuItem(string caption)
        : base(caption)
    {
    }

    public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

    internal override ToolStripItem CreateStripItem()
    {
        var item = (ToolStripMenuItem)base.CreateStripItem();
        DXPopupMenu.AddItems(item.DropDownItems, this.Items);
        return item;
    }
}

public class DXPopupMenu : DXSubMenuItem
{
    /// <summary>Shows the visible items as a context menu at the point of the given control.</summary>
    public void ShowPopup(Control control, Point location)
    {
        var strip = new ContextMenuStrip();
        AddItems(strip.Items, this.Items);
        strip.Closed += (s, e) => strip.BeginInvoke(new Action(strip.Dispose));
        strip.Show(control, location);
    }

    internal static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
    {
        foreach (var item in items)
        {
            if (!item.Visible)
            {
                continue;
            }

            if (item.BeginGroup && target.Count > 0)
            {
                target.Add(new ToolStripSeparator());
            }

            target.Add(item.CreateStripItem());
        }
    }
}
