// Stands in for DevExpress: a layout item that places one control with its caption.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout;

public class LayoutControlItem : BaseLayoutItem
{
    private Control control;
    private Label caption;
    private bool contentVisible = true;

    public LayoutControlItem()
    {
        this.ImageOptions = new LayoutItemImageOptions(this);
    }

    public LayoutItemImageOptions ImageOptions { get; }

    public ContentAlignment ControlAlignment { get; set; }

    public bool FillControlToClientArea { get; set; } = true;

    public Control Control
    {
        get => this.control;
        set
        {
            this.control = value;
            this.Relayout();
        }
    }

    public Image Image
    {
        get => this.ImageOptions.Image;
        set => this.ImageOptions.Image = value;
    }

    /// <summary>Hides or shows the control while the item keeps its place.</summary>
    public bool ContentVisible
    {
        get => this.contentVisible;
        set
        {
            this.contentVisible = value;
            if (this.control != null)
            {
                this.control.Visible = value && this.IsVisible;
            }
        }
    }

    /// <summary>Puts the caption on the left (or on top) and the control in the rest.</summary>
    internal override void Arrange(Rectangle bounds, Control host)
    {
        base.Arrange(bounds, host);
        var inner = this.Inner(bounds);
        if (this.TextVisible && (!string.IsNullOrEmpty(this.Text) || this.Image != null))
        {
            if (this.caption == null)
            {
                this.caption = new Label { AutoEllipsis = true, ImageAlign = ContentAlignment.MiddleLeft };
            }
            Adopt(host, this.caption);
            this.caption.Text = this.Text;
            this.caption.Image = this.Image;
            this.caption.TextAlign = this.Image != null ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            this.caption.Visible = true;
            var preferred = this.caption.PreferredSize;
            var textSize = this.TextAlignMode == TextAlignModeItem.AutoSize || this.TextSize.IsEmpty ? preferred : this.TextSize;
            if (this.TextLocation == Locations.Top)
            {
                var height = Math.Max(textSize.Height, preferred.Height);
                this.caption.Bounds = new Rectangle(inner.X, inner.Y, inner.Width, height);
                inner = new Rectangle(inner.X, inner.Y + height + this.TextToControlDistance, inner.Width, Math.Max(0, inner.Height - height - this.TextToControlDistance));
            }
            else
            {
                this.caption.Bounds = new Rectangle(inner.X, inner.Y, textSize.Width, inner.Height);
                inner = new Rectangle(inner.X + textSize.Width + this.TextToControlDistance, inner.Y, Math.Max(0, inner.Width - textSize.Width - this.TextToControlDistance), inner.Height);
            }
        }
        else if (this.caption != null)
        {
            this.caption.Visible = false;
        }
        if (this.control != null)
        {
            Adopt(host, this.control);
            this.control.Bounds = this.FillControlToClientArea ? inner : new Rectangle(inner.Location, new Size(Math.Min(inner.Width, this.control.Width), Math.Min(inner.Height, this.control.Height)));
            // Above the group frames, which DevExpress draws beneath its items; Mono keeps a child created before them below them.
            this.control.BringToFront();
            if (this.caption != null && this.TextLocation != Locations.Top)
            {
                // Beside its control and in line with the box it shows, not centred over a taller item.
                this.caption.Bounds = new Rectangle(this.caption.Left, this.control.Top, this.caption.Width, this.control is XtraEditors.BaseEdit edit ? edit.ShownHeight : this.control.Height);
            }
        }
    }

    internal override void SetShown(bool shown)
    {
        if (this.control != null)
        {
            this.control.Visible = shown && this.contentVisible;
        }
        if (this.caption != null)
        {
            this.caption.Visible = shown;
        }
    }

    internal override void SetEnabled(bool enable)
    {
        if (this.control != null)
        {
            this.control.Enabled = enable;
        }
    }

    /// <summary>A label keeps the height of its text, as DevExpress's default size constraints keep a label's item.</summary>
    internal override Size LeastSize => this.control is Label && this.SizeConstraintsType == SizeConstraintsType.Default
        ? new Size(this.MinSize.Width, this.control.PreferredSize.Height + 100 - this.Inner(new Rectangle(0, 0, 100, 100)).Height)
        : this.MinSize;

    internal override Size ContentSize()
    {
        if (this.control == null)
        {
            return Size.Empty;
        }
        var inner = this.Inner(new Rectangle(0, 0, 100, 100));
        return new Size(this.control.PreferredSize.Width + 100 - inner.Width, this.control.Height + 100 - inner.Height);
    }

    /// <summary>Moves a control into the host the item is placed in.</summary>
    internal static void Adopt(Control host, Control child)
    {
        if (child.Parent != host)
        {
            host.Controls.Add(child);
        }
    }
}

public class LayoutItemImageOptions
{
    private readonly BaseLayoutItem item;
    private Image image;

    internal LayoutItemImageOptions(BaseLayoutItem item)
    {
        this.item = item;
    }

    public DefaultBoolean AllowGlyphSkinning { get; set; }

    public Image Image
    {
        get => this.image;
        set
        {
            this.image = value;
            this.item.Relayout();
        }
    }
}
