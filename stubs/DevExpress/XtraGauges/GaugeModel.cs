// Stands in for DevExpress: the gauge model, a scale's ranges, points, brushes and shape kinds.
namespace DevExpress.XtraGauges.Base
{
    public interface IGauge
    {
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }

        public float X { get; }

        public float Y { get; }
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    using System.Drawing;

    /// <summary>A brush given as text such as "Color:White" or "Color:#E73141".</summary>
    public class SolidBrushObject
    {
        public SolidBrushObject(string text)
        {
            string name = text.Substring(text.IndexOf(':') + 1);
            this.Color = name.StartsWith("#") ? ColorTranslator.FromHtml(name) : Color.FromName(name);
        }

        internal Color Color { get; }
    }

    public class BaseShapeAppearance
    {
        public SolidBrushObject BorderBrush { get; set; }

        public SolidBrushObject ContentBrush { get; set; }
    }

    public class BaseTextAppearance
    {
        public Font Font { get; set; }

        public SolidBrushObject TextBrush { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    using DevExpress.XtraGauges.Core.Drawing;

    public enum BackgroundLayerShapeType
    {
        CircularHalf_Style12,
    }

    public enum TickmarkShapeType
    {
        Circular_Style12_1,
    }

    public enum LabelOrientation
    {
        LeftToRight,
    }

    public enum NeedleShapeType
    {
        CircularFull_Style5,
    }

    public interface IRange
    {
    }

    public class ArcScaleRange : IRange
    {
        public string Name { get; set; }

        public float StartValue { get; set; }

        public float EndValue { get; set; }

        public float StartThickness { get; set; }

        public float EndThickness { get; set; }

        public float ShapeOffset { get; set; }

        public BaseShapeAppearance AppearanceRange { get; } = new BaseShapeAppearance();
    }

    public class TickmarkOptions
    {
        public bool AllowTickOverlap { get; set; }

        public string FormatString { get; set; } = "{0}";

        public float ShapeOffset { get; set; }

        public TickmarkShapeType ShapeType { get; set; }

        public float TextOffset { get; set; }

        public LabelOrientation TextOrientation { get; set; }

        public bool ShowTick { get; set; } = true;
    }
}
