// Stands in for DevExpress: a circular gauge and its arc scale, needle and background layer.
namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraGauges.Base;
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;
    using DevExpress.XtraGauges.Core.Model;
    using DevExpress.XtraGauges.Win.Base;

    public class CircularGauge : IGauge, ISupportInitialize
    {
        public string Name { get; set; }

        public DefaultBoolean AutoSize { get; set; }

        public Rectangle Bounds { get; set; }

        public List<ArcScaleBackgroundLayerComponent> BackgroundLayers { get; } = new List<ArcScaleBackgroundLayerComponent>();

        public List<LabelComponent> Labels { get; } = new List<LabelComponent>();

        public List<ArcScaleNeedleComponent> Needles { get; } = new List<ArcScaleNeedleComponent>();

        public List<ArcScaleComponent> Scales { get; } = new List<ArcScaleComponent>();

        internal Control Owner { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (ArcScaleComponent scale in this.Scales) scale.Gauge = this;
            this.Owner?.Invalidate();
        }
    }

    public class ArcScaleComponent : ISupportInitialize
    {
        private float value;

        public string Name { get; set; }

        public PointF2D Center { get; set; }

        public float RadiusX { get; set; }

        public float RadiusY { get; set; }

        public float StartAngle { get; set; }

        public float EndAngle { get; set; }

        public float MaxValue { get; set; } = 1;

        public int MajorTickCount { get; set; }

        public int MinorTickCount { get; set; }

        public TickmarkOptions MajorTickmark { get; } = new TickmarkOptions();

        public TickmarkOptions MinorTickmark { get; } = new TickmarkOptions();

        public BaseShapeAppearance AppearanceMajorTickmark { get; } = new BaseShapeAppearance();

        public BaseShapeAppearance AppearanceMinorTickmark { get; } = new BaseShapeAppearance();

        public BaseTextAppearance AppearanceTickmarkText { get; } = new BaseTextAppearance();

        public List<IRange> Ranges { get; } = new List<IRange>();

        public float Value
        {
            get => this.value;
            set
            {
                this.value = value;
                this.Gauge?.Owner?.Invalidate();
            }
        }

        internal CircularGauge Gauge { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal float AngleOf(float value) => this.StartAngle + ((this.EndAngle - this.StartAngle) * value / this.MaxValue);

        internal PointF PointAt(float value, float radius)
        {
            double angle = this.AngleOf(value) * Math.PI / 180;
            return new PointF(this.Center.X + (float)(radius * Math.Cos(angle)), this.Center.Y + (float)(radius * Math.Sin(angle)));
        }
    }

    public class ArcScaleNeedleComponent : ISupportInitialize
    {
        public string Name { get; set; }

        public ArcScaleComponent ArcScale { get; set; }

        public NeedleShapeType ShapeType { get; set; }

        public float StartOffset { get; set; }

        public float EndOffset { get; set; }

        public int ZOrder { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ArcScaleBackgroundLayerComponent : ISupportInitialize
    {
        public string Name { get; set; }

        public ArcScaleComponent ArcScale { get; set; }

        public PointF2D ScaleCenterPos { get; set; }

        public BackgroundLayerShapeType ShapeType { get; set; }

        public SizeF Size { get; set; }

        public int ZOrder { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
