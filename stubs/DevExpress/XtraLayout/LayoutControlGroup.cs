// Stands in for DevExpress: a group of layout items, drawn with a caption frame where it has borders.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout;

public class LayoutControlGroup : BaseLayoutItem
{
    private Control frame;
    private Image backgroundImage;

    public LayoutControlGroup()
    {
        this.Items = new OwnedCollection<BaseLayoutItem>(item => item.Holder = this);
    }

    public OwnedCollection<BaseLayoutItem> Items { get; }

    public bool GroupBordersVisible { get; set; } = true;

    public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

    public DefaultBoolean AllowGlyphSkinning { get; set; }

    public bool AllowDrawBackground { get; set; }

    public bool CaptionImageVisible { get; set; }

    public bool BackgroundImageVisible { get; set; }

    public ImageLayout BackgroundImageLayout { get; set; }

    public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();

    public Image BackgroundImage
    {
        get => this.backgroundImage;
        set
        {
            this.backgroundImage = value;
            this.Relayout();
        }
    }

    /// <summary>The width its shown items take.</summary>
    public int Width => this.Needed().Width;

    /// <summary>The height its shown items take; rows that only hidden items hold take none.</summary>
    public int Height => this.Needed().Height;

    /// <summary>The layout control whose root this group is.</summary>
    internal LayoutControl RootOf { get; set; }

    internal override LayoutControl Owner => this.RootOf ?? base.Owner;

    /// <summary>Adds the item along the bottom; an item the group holds already keeps its place.</summary>
    public BaseLayoutItem AddItem(BaseLayoutItem item)
    {
        if (item.Holder == this)
        {
            return item;
        }
        var bottom = this.Items.Where(other => other != item).Select(other => other.DesignBounds.Bottom).DefaultIfEmpty(0).Max();
        var width = this.Items.Select(other => other.DesignBounds.Right).DefaultIfEmpty(0).Max();
        this.Items.Add(item);
        item.SetDesignBounds(new Point(0, bottom), new Size(width, item.DesignBounds.Height));
        this.Relayout();
        return item;
    }

    public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
    {
        if (baseItem?.Holder != this)
        {
            return this.AddItem(item);
        }
        this.Place(item, baseItem, insertType);
        return item;
    }

    public void Add(BaseLayoutItem item) => this.AddItem(item);

    /// <summary>Puts the item right of the base item, or below it moving the items underneath down.</summary>
    internal void Place(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
    {
        if (item.Holder != this)
        {
            (item.Holder as LayoutControlGroup)?.Items.Remove(item);
            this.Items.Add(item);
        }
        var anchor = baseItem.DesignBounds;
        var own = item.DesignBounds.Size;
        if (insertType == InsertType.Right)
        {
            item.SetDesignBounds(new Point(anchor.Right, anchor.Y), new Size(own.Width, anchor.Height));
        }
        else
        {
            foreach (var other in this.Items.Where(other => other != item && other.DesignBounds.Y >= anchor.Bottom))
            {
                other.SetDesignBounds(new Point(other.DesignBounds.X, other.DesignBounds.Y + own.Height), other.DesignBounds.Size);
            }
            item.SetDesignBounds(new Point(anchor.X, anchor.Bottom), new Size(anchor.Width, own.Height));
        }
        this.Relayout();
    }

    /// <summary>Moves the items under a resized item by the change of its height.</summary>
    internal void Resized(BaseLayoutItem item, Rectangle old)
    {
        var change = item.DesignBounds.Height - old.Height;
        foreach (var other in this.Items.Where(other => other != item && other.DesignBounds.Y >= old.Bottom && other.DesignBounds.X < old.Right && other.DesignBounds.Right > old.X).ToList())
        {
            other.SetDesignBounds(new Point(other.DesignBounds.X, other.DesignBounds.Y + change), other.DesignBounds.Size);
        }
    }

    internal void MoveSplitter(SplitterItem splitter, int change)
    {
        var bounds = splitter.DesignBounds;
        var above = this.Items.Where(item => item.IsVisible && item.DesignBounds.Bottom == bounds.Top).ToList();
        var below = this.Items.Where(item => item.IsVisible && item.DesignBounds.Top == bounds.Bottom).ToList();
        change = Math.Max(change, -above.Select(item => item.DesignBounds.Height - 1).DefaultIfEmpty(0).Min());
        change = Math.Min(change, below.Select(item => item.DesignBounds.Height - 1).DefaultIfEmpty(0).Min());
        if (change == 0 || above.Count == 0)
        {
            return;
        }
        foreach (var item in above)
        {
            item.SetDesignBounds(item.DesignBounds.Location, new Size(item.DesignBounds.Width, item.DesignBounds.Height + change));
        }
        foreach (var item in below)
        {
            item.SetDesignBounds(new Point(item.DesignBounds.X, item.DesignBounds.Y + change), new Size(item.DesignBounds.Width, item.DesignBounds.Height - change));
        }
        splitter.SetDesignBounds(new Point(bounds.X, bounds.Y + change), bounds.Size);
        this.Relayout();
    }

    internal override void Arrange(Rectangle bounds, Control host)
    {
        base.Arrange(bounds, host);
        var inner = this.Inner(bounds);
        if (this.RootOf == null && (this.GroupBordersVisible || this.backgroundImage != null))
        {
            if (this.frame == null)
            {
                this.frame = this.GroupBordersVisible ? new GroupBox() : new Panel();
            }
            LayoutControlItem.Adopt(host, this.frame);
            this.frame.Bounds = inner;
            this.frame.Text = this.TextVisible ? this.Text : string.Empty;
            this.frame.BackgroundImage = this.backgroundImage;
            this.frame.BackgroundImageLayout = this.BackgroundImageLayout;
            this.frame.Visible = true;
            this.frame.SendToBack();
            var client = this.frame.DisplayRectangle;
            inner = new Rectangle(inner.X + client.X, inner.Y + client.Y, client.Width, client.Height);
        }
        this.ArrangeItems(inner, host);
    }

    /// <summary>Places the shown items where they were put; those at the right or bottom edge take up a change of size, a smaller area shrinks all but what their MinSize keeps.</summary>
    internal void ArrangeItems(Rectangle area, Control host)
    {
        foreach (var item in this.Items.Where(item => !item.IsVisible))
        {
            item.SetShown(false);
        }
        var shown = this.ShownBounds();
        var width = shown.Select(item => item.Bounds.Right).DefaultIfEmpty(0).Max();
        var height = shown.Select(item => item.Bounds.Bottom).DefaultIfEmpty(0).Max();
        var across = Shrink(shown.Select(s => (s.Bounds.X, s.Bounds.Width, s.Item.LeastSize.Width)), width, area.Width);
        var down = Shrink(shown.Select(s => (s.Bounds.Y, s.Bounds.Height, s.Item.LeastSize.Height)), height, area.Height);
        foreach (var (item, design) in shown)
        {
            Fit(design.X, design.Width, width, area.Width, across, out var x, out var w);
            Fit(design.Y, design.Height, height, area.Height, down, out var y, out var h);
            item.Arrange(new Rectangle(area.X + x, area.Y + y, w, h), host);
        }
    }

    internal override void SetEnabled(bool enable)
    {
        foreach (var item in this.Items)
        {
            item.SetEnabled(enable && item.Enabled);
        }
    }

    /// <summary>The shown items with the bounds they were given, moved up by the rows that only hidden items hold.</summary>
    private List<(BaseLayoutItem Item, Rectangle Bounds)> ShownBounds()
    {
        var shown = this.Items.Where(item => item.IsVisible).ToList();
        var held = new HashSet<int>(shown.SelectMany(item => Rows(item.DesignBounds)));
        var cut = this.Items.Where(item => !item.IsVisible).SelectMany(item => Rows(item.DesignBounds)).Where(row => !held.Contains(row)).Distinct().ToList();
        return shown.Select(item => (item, new Rectangle(item.DesignBounds.X, item.DesignBounds.Y - cut.Count(row => row < item.DesignBounds.Y), item.DesignBounds.Width, item.DesignBounds.Height))).ToList();
    }

    private Size Needed()
    {
        var shown = this.ShownBounds();
        var inner = this.Inner(new Rectangle(0, 0, 100, 100));
        return new Size(shown.Select(item => item.Bounds.Right).DefaultIfEmpty(0).Max() + 100 - inner.Width, shown.Select(item => item.Bounds.Bottom).DefaultIfEmpty(0).Max() + 100 - inner.Height);
    }

    private static IEnumerable<int> Rows(Rectangle bounds) => Enumerable.Range(bounds.Top, Math.Max(0, bounds.Height));

    internal override void SetShown(bool shown)
    {
        if (this.frame != null)
        {
            this.frame.Visible = shown;
        }
        foreach (var item in this.Items)
        {
            item.SetShown(shown && item.IsVisible);
        }
    }

    private static void Fit(int position, int length, int design, int actual, Func<int, int> shrink, out int newPosition, out int newLength)
    {
        if (actual >= design)
        {
            newPosition = position;
            newLength = position + length >= design ? length + actual - design : length;
        }
        else
        {
            newPosition = shrink(position);
            newLength = shrink(position + length) - newPosition;
        }
    }

    /// <summary>Maps a design place along one axis into a smaller area: the stretches an item's MinSize keeps stay whole, the rest shrinks; mins that don't fit count for nothing.</summary>
    private static Func<int, int> Shrink(IEnumerable<(int Start, int Length, int Min)> items, int design, int actual)
    {
        var kept = items.Where(i => i.Min > 0 && i.Min <= actual).Select(i => (i.Start, End: i.Start + Math.Min(i.Min, i.Length))).OrderBy(i => i.Start).ToList();
        int Kept(int position)
        {
            int sum = 0, reach = 0;
            foreach (var (start, end) in kept)
            {
                sum += Math.Max(0, Math.Min(end, position) - Math.Max(start, reach));
                reach = Math.Max(reach, end);
            }
            return sum;
        }
        var total = Kept(design);
        return total >= actual
            ? position => position * actual / Math.Max(1, design)
            : position => Kept(position) + (position - Kept(position)) * (actual - total) / Math.Max(1, design - total);
    }
}
