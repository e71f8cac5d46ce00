// Stands in for DevExpress: items that show text: static labels, lists and button groups.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars;

public class BarStaticItem : BarItem
{
    private StringAlignment textAlignment;

    public int LeftIndent { get; set; }

    public int RightIndent { get; set; }

    public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

    public StringAlignment TextAlignment
    {
        get => this.textAlignment;
        set
        {
            this.textAlignment = value;
            this.Refresh();
        }
    }

    internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
    {
        var label = new ToolStripLabel();
        label.Click += (sender, e) => this.OnClick(link);
        return label;
    }

    internal override void UpdateStripItem(ToolStripItem strip, BarItemLink link, bool inMenu)
    {
        base.UpdateStripItem(strip, link, inMenu);
        strip.TextAlign = this.textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
            : this.textAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        strip.Margin = new Padding(this.LeftIndent, strip.Margin.Top, this.RightIndent, strip.Margin.Bottom);
    }
}

/// <summary>The appearance of an item in its states; only the normal one is set.</summary>
public class BarItemAppearances
{
    public AppearanceObject Normal { get; } = new AppearanceObject();
}

public class BarListItem : BarItem
{
}

public class BarButtonGroup : BarItem
{
}
