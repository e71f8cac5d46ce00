// Stands in for DevExpress: the XtraBars event arguments and handlers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.ViewInfo;

namespace DevExpress.XtraBars;

public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

public class ItemClickEventArgs : EventArgs
{
    public ItemClickEventArgs(BarItem item, BarItemLink link)
    {
        this.Item = item;
        this.Link = link;
    }

    public BarItem Item { get; }

    public BarItemLink Link { get; }
}

public delegate void BarItemCustomDrawEventHandler(object sender, BarItemCustomDrawEventArgs e);

/// <summary>Raised after a strip item has painted; the Draw methods paint its parts again.</summary>
public class BarItemCustomDrawEventArgs : EventArgs
{
    private readonly ToolStripItem stripItem;

    internal BarItemCustomDrawEventArgs(ToolStripItem stripItem, Graphics graphics)
    {
        this.stripItem = stripItem;
        this.Graphics = graphics;
        this.Bounds = new Rectangle(Point.Empty, stripItem.Size);
        this.State = stripItem.Pressed ? BarLinkState.Pressed : stripItem.Selected ? BarLinkState.Highlighted : stripItem.Enabled ? BarLinkState.Normal : BarLinkState.Disabled;
    }

    public Graphics Graphics { get; }

    public Rectangle Bounds { get; }

    public BarLinkState State { get; }

    public bool Handled { get; set; }

    public bool ShouldDrawDropDown => this.stripItem is ToolStripDropDownItem;

    private ToolStripRenderer Renderer => this.stripItem.Owner?.Renderer ?? ToolStripManager.Renderer;

    public void DrawBackground()
    {
        var args = new ToolStripItemRenderEventArgs(this.Graphics, this.stripItem);
        if (this.stripItem is ToolStripSplitButton)
        {
            this.Renderer.DrawSplitButton(args);
        }
        else if (this.stripItem is ToolStripDropDownButton)
        {
            this.Renderer.DrawDropDownButtonBackground(args);
        }
        else
        {
            this.Renderer.DrawButtonBackground(args);
        }
    }

    public void DrawGlyph()
    {
        if (this.stripItem.Image != null)
        {
            this.Renderer.DrawItemImage(new ToolStripItemImageRenderEventArgs(this.Graphics, this.stripItem, this.stripItem.Image, this.GlyphBounds()));
        }
    }

    public void DrawText()
    {
        var textBounds = this.Bounds;
        if (this.stripItem.Image != null)
        {
            var glyph = this.GlyphBounds();
            textBounds = new Rectangle(this.Bounds.X, glyph.Bottom, this.Bounds.Width, Math.Max(0, this.Bounds.Bottom - glyph.Bottom));
        }
        this.Renderer.DrawItemText(new ToolStripItemTextRenderEventArgs(this.Graphics, this.stripItem, this.stripItem.Text, textBounds, this.stripItem.ForeColor, this.stripItem.Font, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter));
    }

    public void DrawArrow()
    {
        var arrow = new Rectangle(this.Bounds.Right - 12, this.Bounds.Y, 10, this.Bounds.Height);
        this.Renderer.DrawArrow(new ToolStripArrowRenderEventArgs(this.Graphics, this.stripItem, arrow, this.stripItem.ForeColor, ArrowDirection.Down));
    }

    private Rectangle GlyphBounds()
    {
        var size = this.stripItem.Image.Size;
        return new Rectangle((this.Bounds.Width - size.Width) / 2, 3, size.Width, size.Height);
    }
}
