// Stands in for DevExpress: the edge of a form that holds the bars docked there.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars;

public class BarDockControl : Control
{
    public BarManager Manager { get; set; }

    /// <summary>Grows or shrinks to the visible bars it holds.</summary>
    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        if (this.Manager == null)
        {
            return;
        }
        var horizontal = this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom;
        var size = this.Manager.Bars.Where(bar => bar.Visible && bar.HasStrip && bar.Strip.Parent == this).Sum(bar => horizontal ? bar.Strip.Height : bar.Strip.Width);
        if (horizontal)
        {
            this.Height = size;
        }
        else
        {
            this.Width = size;
        }
    }
}
