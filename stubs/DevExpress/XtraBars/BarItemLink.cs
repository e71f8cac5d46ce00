// Stands in for DevExpress: a bar item's place in a bar, sub menu or popup menu, and the lists of them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars;

public class BarItemLink : IDisposable
{
    private string caption;

    internal BarItemLink(BarItem item)
    {
        this.Item = item;
    }

    public BarItem Item { get; }

    public bool BeginGroup { get; set; }

    /// <summary>The link's own caption, else the item's.</summary>
    public string Caption
    {
        get => this.caption ?? this.Item.Caption;
        set
        {
            this.caption = value;
            this.Refresh();
        }
    }

    public string UserCaption
    {
        get => this.caption;
        set => this.Caption = value;
    }

    public BarItemPaintStyle PaintStyle { get; set; }

    internal BarItemLinkCollection Collection { get; set; }

    internal ToolStripItem StripItem { get; private set; }

    internal bool InMenu { get; private set; }

    internal ToolStripItem CreateStripItem(bool inMenu)
    {
        this.StripItem?.Dispose();
        this.InMenu = inMenu;
        this.StripItem = this.Item.CreateStripItem(this, inMenu);
        this.Item.Manager?.AttachCustomDraw(this.StripItem);
        this.Refresh();
        return this.StripItem;
    }

    internal void Refresh()
    {
        if (this.StripItem != null)
        {
            this.Item.UpdateStripItem(this.StripItem, this, this.InMenu);
        }
    }

    public void Dispose()
    {
        this.Collection?.Remove(this);
        this.StripItem?.Dispose();
        this.StripItem = null;
    }
}

public class BarButtonItemLink : BarItemLink
{
    internal BarButtonItemLink(BarButtonItem item)
        : base(item)
    {
    }

    public new BarButtonItem Item => (BarButtonItem)base.Item;

    public bool Opened => this.StripItem is ToolStripDropDownItem dropDownItem ? dropDownItem.DropDown.Visible : PopupStrips.Opened(this.Item.DropDownControl);

    public void ShowPopup()
    {
        if (this.StripItem is ToolStripDropDownItem dropDownItem)
        {
            dropDownItem.ShowDropDown();
        }
        else if (this.Item.DropDownControl is var popup && popup != null && this.StripItem?.Owner != null)
        {
            var bounds = this.StripItem.Bounds;
            PopupStrips.Show(popup, this.StripItem.Owner.PointToScreen(new Point(bounds.Left, bounds.Bottom)));
        }
    }
}

public class BarSubItemLink : BarItemLink
{
    internal BarSubItemLink(BarSubItem item)
        : base(item)
    {
    }

    public new BarSubItem Item => (BarSubItem)base.Item;

    public void CloseMenu()
    {
        (this.StripItem as ToolStripDropDownItem)?.HideDropDown();
    }
}

public class BarEditItemLink : BarItemLink
{
    internal BarEditItemLink(BarEditItem item)
        : base(item)
    {
    }

    /// <summary>The editor this link hosts.</summary>
    public BaseEdit ActiveEditor => (this.StripItem as ToolStripControlHost)?.Control as BaseEdit;

    /// <summary>Writes the editor's value back to the item.</summary>
    public void PostEditor()
    {
        if (this.ActiveEditor != null)
        {
            ((BarEditItem)this.Item).EditValue = this.ActiveEditor.EditValue;
        }
    }
}

/// <summary>The links of a bar, sub item or popup menu, in order; each change rebuilds the owner's strip items.</summary>
public class BarItemLinkCollection : Collection<BarItemLink>
{
    private readonly Action changed;

    internal BarItemLinkCollection(Action changed)
    {
        this.changed = changed;
    }

    public BarItemLink Add(BarItem item)
    {
        var link = item.CreateLink();
        this.Add(link);
        return link;
    }

    internal void OnChanged() => this.changed();

    /// <summary>Puts a strip item for each link into the given items, in order.</summary>
    internal void Fill(ToolStripItemCollection items, bool inMenu, bool wraps = false)
    {
        items.Clear();
        var right = 0;
        foreach (var link in this)
        {
            // Right-aligned strip items line up from the right edge, so they are kept at the end in reverse;
            // a strip that wraps its items into rows lines them all up in order.
            var strip = link.CreateStripItem(inMenu);
            var isRight = strip.Alignment == ToolStripItemAlignment.Right && !wraps;
            var index = items.Count - right;
            items.Insert(index, strip);
            if (isRight)
            {
                right++;
            }
            if (link.BeginGroup && items.Count > 1)
            {
                items.Insert(isRight ? index + 1 : index, new ToolStripSeparator { Alignment = strip.Alignment });
                right += isRight ? 1 : 0;
            }
        }
    }

    protected override void InsertItem(int index, BarItemLink item)
    {
        base.InsertItem(index, item);
        item.Collection = this;
        item.Item.Links.Add(item);
        this.changed();
    }

    protected override void RemoveItem(int index)
    {
        this[index].Collection = null;
        this[index].Item.Links.Remove(this[index]);
        base.RemoveItem(index);
        this.changed();
    }

    protected override void ClearItems()
    {
        foreach (var link in this)
        {
            link.Collection = null;
            link.Item.Links.Remove(link);
        }
        base.ClearItems();
        this.changed();
    }
}

/// <summary>What the designer stores of a link: its item, whether it starts a group and its paint style.</summary>
public class LinkPersistInfo
{
    public LinkPersistInfo(BarItem item)
        : this(item, false)
    {
    }

    public LinkPersistInfo(BarItem item, bool beginGroup)
    {
        this.Item = item;
        this.BeginGroup = beginGroup;
    }

    public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
        : this(item)
    {
        this.PaintStyle = paintStyle;
    }

    public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
        : this(item, beginGroup)
    {
        this.PaintStyle = paintStyle;
    }

    public BarItem Item { get; }

    public bool BeginGroup { get; }

    public BarItemPaintStyle PaintStyle { get; }
}

/// <summary>Turns the designer's link infos into links of the owner's collection.</summary>
public class LinksInfo
{
    private readonly BarItemLinkCollection links;

    internal LinksInfo(BarItemLinkCollection links)
    {
        this.links = links;
    }

    public void AddRange(LinkPersistInfo[] infos)
    {
        foreach (var info in infos)
        {
            var link = info.Item.CreateLink();
            link.BeginGroup = info.BeginGroup;
            link.PaintStyle = info.PaintStyle;
            this.links.Add(link);
        }
    }
}
