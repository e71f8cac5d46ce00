// Stands in for DevExpress: a padding value of the editors' views.
namespace DevExpress.Portable
{
    public struct PortablePadding
    {
        public PortablePadding(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }
}
