// Stands in for DevExpress: the XtraLayout.Utils padding, visibility and insert positions.
namespace DevExpress.XtraLayout.Utils;

public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

public enum InsertType { Right, Bottom }

/// <summary>Space inside a layout item: left, right, top, bottom.</summary>
public struct Padding
{
    public Padding(int all)
        : this(all, all, all, all)
    {
    }

    public Padding(int left, int right, int top, int bottom)
    {
        this.Left = left;
        this.Right = right;
        this.Top = top;
        this.Bottom = bottom;
    }

    public int Left { get; set; }

    public int Right { get; set; }

    public int Top { get; set; }

    public int Bottom { get; set; }
}
