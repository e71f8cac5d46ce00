// Stands in for DevExpress: two panels with a splitter between them, on a WinForms SplitContainer.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors;

public class SplitContainerControl : SplitContainer
{
    private SplitPanelVisibility panelVisibility;
    private int splitterPosition = 100;

    public SplitContainerControl()
    {
        this.Orientation = Orientation.Vertical;
        this.SplitterMoved += (s, e) => this.splitterPosition = this.SplitterDistance;
        this.Appearance.Changed += (s, e) => this.Appearance.ApplyTo(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public SplitCollapsePanel CollapsePanel { get; set; }

    public new SplitFixedPanel FixedPanel { get; set; }

    /// <summary>True sets the panels side by side, false one above the other.</summary>
    public bool Horizontal
    {
        get => this.Orientation == Orientation.Vertical;
        set
        {
            this.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
            this.ShowSplitterPosition();
        }
    }

    /// <summary>The size of the first panel.</summary>
    public int SplitterPosition
    {
        get => this.splitterPosition;
        set
        {
            this.splitterPosition = value;
            this.ShowSplitterPosition();
        }
    }

    public SplitPanelVisibility PanelVisibility
    {
        get => this.panelVisibility;
        set
        {
            this.panelVisibility = value;
            this.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
            this.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
        }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        this.ShowSplitterPosition();
    }

    private void ShowSplitterPosition()
    {
        int extent = this.Orientation == Orientation.Vertical ? this.Width : this.Height;
        int max = extent - this.Panel2MinSize - this.SplitterWidth;
        if (max > this.Panel1MinSize)
        {
            this.SplitterDistance = Math.Max(this.Panel1MinSize, Math.Min(this.splitterPosition, max));
        }
    }
}
