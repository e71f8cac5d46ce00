// Stands in for DevExpress: a gauge control that draws its circular gauges: the scale's ranges and ticks, the needle at the value, the labels.
namespace DevExpress.XtraGauges.Win
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraGauges.Base;
    using DevExpress.XtraGauges.Core.Model;
    using DevExpress.XtraGauges.Win.Base;
    using DevExpress.XtraGauges.Win.Gauges.Circular;

    public class GaugeControl : Control
    {
        public GaugeControl()
        {
            this.DoubleBuffered = true;
            this.Gauges = new GaugeCollection(this);
        }

        public bool AutoLayout { get; set; }

        public GaugeCollection Gauges { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (CircularGauge gauge in this.Gauges.OfType<CircularGauge>())
            {
                Draw(e.Graphics, gauge, gauge.Bounds.IsEmpty ? this.ClientRectangle : gauge.Bounds);
            }
        }

        private static void Draw(Graphics g, CircularGauge gauge, Rectangle bounds)
        {
            ArcScaleComponent scale = gauge.Scales.FirstOrDefault();
            if (scale == null) return;
            float factor = Math.Min(bounds.Width / (scale.Center.X * 2), bounds.Height / scale.Center.Y);
            g.TranslateTransform(bounds.X + ((bounds.Width - (scale.Center.X * 2 * factor)) / 2), bounds.Y);
            g.ScaleTransform(factor, factor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (ArcScaleRange range in scale.Ranges.OfType<ArcScaleRange>())
            {
                float radius = scale.RadiusX + range.ShapeOffset - (range.StartThickness / 2);
                using (var pen = new Pen(range.AppearanceRange.ContentBrush?.Color ?? Color.Gray, range.StartThickness))
                {
                    float start = scale.AngleOf(range.StartValue);
                    g.DrawArc(pen, scale.Center.X - radius, scale.Center.Y - radius, radius * 2, radius * 2, start, scale.AngleOf(range.EndValue) - start);
                }
            }
            Font font = scale.AppearanceTickmarkText.Font ?? SystemFonts.DefaultFont;
            for (int i = 0; i < scale.MajorTickCount; i++)
            {
                float value = scale.MaxValue * i / Math.Max(1, scale.MajorTickCount - 1);
                PointF at = scale.PointAt(value, scale.RadiusX + scale.MajorTickmark.TextOffset);
                string text = string.Format(scale.MajorTickmark.FormatString, value);
                SizeF size = g.MeasureString(text, font);
                g.DrawString(text, font, Brushes.Black, at.X - (size.Width / 2), at.Y - (size.Height / 2));
            }
            foreach (ArcScaleNeedleComponent needle in gauge.Needles)
            {
                PointF tip = scale.PointAt(Math.Max(0, Math.Min(scale.MaxValue, scale.Value)), scale.RadiusX - needle.EndOffset);
                using (var pen = new Pen(Color.DimGray, 4))
                {
                    g.DrawLine(pen, scale.Center.X, scale.Center.Y, tip.X, tip.Y);
                }
            }
            foreach (LabelComponent label in gauge.Labels)
            {
                Font labelFont = label.AppearanceText.Font ?? SystemFonts.DefaultFont;
                SizeF size = g.MeasureString(label.Text, labelFont);
                using (var brush = new SolidBrush(label.AppearanceText.TextBrush?.Color ?? Color.Black))
                {
                    g.DrawString(label.Text, labelFont, brush, label.Position.X - (size.Width / 2), label.Position.Y - (size.Height / 2));
                }
            }
            g.ResetTransform();
        }

        public class GaugeCollection : Collection<IGauge>
        {
            private readonly GaugeControl owner;

            internal GaugeCollection(GaugeControl owner)
            {
                this.owner = owner;
            }

            public void AddRange(IGauge[] gauges)
            {
                foreach (IGauge gauge in gauges) this.Add(gauge);
            }

            protected override void InsertItem(int index, IGauge item)
            {
                base.InsertItem(index, item);
                if (item is CircularGauge circular) circular.Owner = this.owner;
            }
        }
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;

    public class LabelComponent : ISupportInitialize
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public PointF2D Position { get; set; }

        public SizeF Size { get; set; }

        public int ZOrder { get; set; }

        public BaseTextAppearance AppearanceText { get; } = new BaseTextAppearance();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
