// Stands in for DevExpress: the bar item base; each of its links shows it on a tool strip or menu.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars;

public class BarItem : Component
{
    private string caption;
    private string hint;
    private bool enabled = true;
    private BarItemVisibility visibility = BarItemVisibility.Always;

    public BarItem()
    {
        this.ImageOptions = new BarItemImageOptions(this);
    }

    public string Name { get; set; }

    public int Id { get; set; }

    public object Tag { get; set; }

    public BarManager Manager { get; set; }

    public List<BarItemLink> Links { get; } = new List<BarItemLink>();

    public BarItemImageOptions ImageOptions { get; }

    public BarItemLinkAlignment Alignment { get; set; }

    public BarItemPaintStyle PaintStyle { get; set; }

    public BorderStyles Border { get; set; }

    public DefaultBoolean AllowGlyphSkinning { get; set; }

    public SuperToolTip SuperTip { get; set; }

    public BarItemEventFireMode ItemClickFireMode { get; set; }

    public string Caption
    {
        get => this.caption;
        set
        {
            this.caption = value;
            this.Refresh();
        }
    }

    public string Hint
    {
        get => this.hint;
        set
        {
            this.hint = value;
            this.Refresh();
        }
    }

    public Image Glyph
    {
        get => this.ImageOptions.Image;
        set => this.ImageOptions.Image = value;
    }

    public Image LargeGlyph
    {
        get => this.ImageOptions.LargeImage;
        set => this.ImageOptions.LargeImage = value;
    }

    public bool Enabled
    {
        get => this.enabled;
        set
        {
            this.enabled = value;
            this.Refresh();
        }
    }

    public BarItemVisibility Visibility
    {
        get => this.visibility;
        set
        {
            this.visibility = value;
            this.Refresh();
        }
    }

    public event ItemClickEventHandler ItemClick;

    public void PerformClick()
    {
        this.OnClick(this.Links.Count > 0 ? this.Links[0] : null);
    }

    internal virtual void OnClick(BarItemLink link)
    {
        var args = new ItemClickEventArgs(this, link);
        this.ItemClick?.Invoke(this, args);
        this.Manager?.RaiseItemClick(args);
    }

    internal virtual BarItemLink CreateLink() => new BarItemLink(this);

    internal void Refresh()
    {
        foreach (var link in this.Links)
        {
            link.Refresh();
        }
    }

    /// <summary>Has every container that holds a link of this item build its strip items again.</summary>
    internal void Rebuild()
    {
        foreach (var link in this.Links.ToArray())
        {
            link.Collection?.OnChanged();
        }
    }

    internal virtual ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
    {
        ToolStripItem item = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
        item.Click += (sender, e) => this.OnClick(link);
        return item;
    }

    internal virtual void UpdateStripItem(ToolStripItem strip, BarItemLink link, bool inMenu)
    {
        strip.ToolTipText = this.hint;
        strip.Enabled = this.enabled;
        var available = this.visibility == BarItemVisibility.Always || this.visibility == BarItemVisibility.OnlyInRuntime;
        if (strip.Available != available)
        {
            strip.Available = available;
            // Mono lays out again only for an item it placed, so an item shown later would wait for the next layout.
            strip.Owner?.PerformLayout();
        }
        strip.Alignment = this.Alignment == BarItemLinkAlignment.Right && !inMenu ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        if (strip is ToolStripControlHost)
        {
            return;
        }
        var style = link.PaintStyle != BarItemPaintStyle.Standard ? link.PaintStyle : this.PaintStyle;
        var image = this.StripImage(inMenu);
        strip.Text = link.Caption;
        strip.Image = style == BarItemPaintStyle.Caption ? null : image;
        strip.ImageScaling = ToolStripItemImageScaling.None;
        strip.DisplayStyle = image == null || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
            : style == BarItemPaintStyle.CaptionGlyph || inMenu || string.IsNullOrEmpty(this.caption) ? ToolStripItemDisplayStyle.ImageAndText
            : ToolStripItemDisplayStyle.Image;
    }

    internal virtual Image StripImage(bool inMenu) => this.Glyph;
}

public class BarItemImageOptions
{
    private readonly BarItem item;
    private Image image;
    private Image largeImage;

    internal BarItemImageOptions(BarItem item)
    {
        this.item = item;
    }

    public Image Image
    {
        get => this.image;
        set
        {
            this.image = value;
            this.item.Refresh();
        }
    }

    public Image LargeImage
    {
        get => this.largeImage;
        set
        {
            this.largeImage = value;
            this.item.Refresh();
        }
    }
}
