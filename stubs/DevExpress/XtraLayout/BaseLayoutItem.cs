// Stands in for DevExpress: the base of layout items: where the designer put them and whether they show.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout;

public abstract class BaseLayoutItem : Component, ISupportInitialize
{
    private string text;
    private Point location;
    private Size size;
    private Rectangle arranged;
    private LayoutVisibility visibility = LayoutVisibility.Always;
    private bool enabled = true;

    public string Name { get; set; }

    public string CustomizationFormText { get; set; }

    public Size MinSize { get; set; }

    public Size MaxSize { get; set; }

    /// <summary>The size the layout keeps the item at least.</summary>
    internal virtual Size LeastSize => this.MinSize;

    public SizeConstraintsType SizeConstraintsType { get; set; }

    public Padding Padding { get; set; } = new Padding(2);

    public Padding Spacing { get; set; }

    public bool TextVisible { get; set; } = true;

    public Size TextSize { get; set; }

    public Locations TextLocation { get; set; }

    public int TextToControlDistance { get; set; } = 5;

    public TextAlignModeItem TextAlignMode { get; set; }

    public bool AllowHotTrack { get; set; }

    public int BestFitWeight { get; set; }

    public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

    public string Text
    {
        get => this.text;
        set
        {
            this.text = value;
            this.Relayout();
        }
    }

    public Point Location
    {
        get => this.arranged.IsEmpty ? this.location : this.arranged.Location;
        set
        {
            this.location = value;
            this.Relayout();
        }
    }

    /// <summary>The size given, or once placed the size the item has got; a zero width or height keeps the one it had.</summary>
    public Size Size
    {
        get => this.arranged.IsEmpty ? this.size : this.arranged.Size;
        set
        {
            var old = this.DesignBounds;
            var given = !this.size.IsEmpty;
            this.size = new Size(value.Width > 0 ? value.Width : this.size.Width, value.Height > 0 ? value.Height : this.size.Height);
            // The designer's first size places the item; only a later one moves the items under it.
            if (given)
            {
                (this.Holder as LayoutControlGroup)?.Resized(this, old);
            }
            this.Relayout();
        }
    }

    /// <summary>Enables or disables the controls the item places.</summary>
    public bool Enabled
    {
        get => this.enabled;
        set
        {
            this.enabled = value;
            this.SetEnabled(value);
        }
    }

    public LayoutVisibility Visibility
    {
        get => this.visibility;
        set
        {
            if (this.visibility != value)
            {
                this.visibility = value;
                this.SetShown(this.IsVisible);
                this.Relayout();
            }
        }
    }

    /// <summary>The group or tabbed group that holds the item.</summary>
    internal BaseLayoutItem Holder { get; set; }

    internal bool IsVisible => this.visibility == LayoutVisibility.Always || this.visibility == LayoutVisibility.OnlyInRuntime;

    /// <summary>The item's place as given, relative to its group; a missing size comes from its content.</summary>
    internal Rectangle DesignBounds => new Rectangle(this.location, this.size.IsEmpty ? this.ContentSize() : this.size);

    internal virtual LayoutControl Owner => this.Holder?.Owner;

    public void Move(BaseLayoutItem baseItem, InsertType insertType)
    {
        (baseItem.Holder as LayoutControlGroup)?.Place(this, baseItem, insertType);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    internal void SetDesignBounds(Point newLocation, Size newSize)
    {
        this.location = newLocation;
        this.size = newSize;
    }

    internal virtual void Arrange(Rectangle bounds, Control host)
    {
        this.arranged = bounds;
    }

    /// <summary>Shows or hides what the item puts on the layout control.</summary>
    internal virtual void SetShown(bool shown)
    {
    }

    internal virtual void SetEnabled(bool enable)
    {
    }

    internal virtual Size ContentSize() => Size.Empty;

    internal void Relayout() => this.Owner?.PerformLayout();

    /// <summary>The bounds less the item's spacing and padding.</summary>
    internal Rectangle Inner(Rectangle bounds)
    {
        var left = this.Spacing.Left + this.Padding.Left;
        var top = this.Spacing.Top + this.Padding.Top;
        return new Rectangle(bounds.X + left, bounds.Y + top,
            System.Math.Max(0, bounds.Width - left - this.Spacing.Right - this.Padding.Right),
            System.Math.Max(0, bounds.Height - top - this.Spacing.Bottom - this.Padding.Bottom));
    }
}

public class EmptySpaceItem : BaseLayoutItem
{
}

/// <summary>A bar between rows of items; dragging it makes the rows above taller and those below shorter.</summary>
public class SplitterItem : BaseLayoutItem
{
    private Control bar;
    private int start;

    public SplitterItemFixedStyles FixedStyle { get; set; }

    public event MouseEventHandler MouseDown;

    public event MouseEventHandler MouseUp;

    internal override void Arrange(Rectangle bounds, Control host)
    {
        base.Arrange(bounds, host);
        if (this.bar == null)
        {
            this.bar = new Control { Cursor = Cursors.HSplit };
            this.bar.MouseDown += (sender, e) =>
            {
                this.start = e.Y;
                this.MouseDown?.Invoke(this, e);
            };
            this.bar.MouseUp += (sender, e) =>
            {
                (this.Holder as LayoutControlGroup)?.MoveSplitter(this, e.Y - this.start);
                this.MouseUp?.Invoke(this, e);
            };
        }
        LayoutControlItem.Adopt(host, this.bar);
        this.bar.Bounds = bounds;
        this.bar.Visible = true;
    }

    internal override void SetShown(bool shown)
    {
        if (this.bar != null)
        {
            this.bar.Visible = shown;
        }
    }
}
