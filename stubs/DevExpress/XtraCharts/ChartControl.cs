// Stands in for DevExpress: a chart control that draws its series' points as pie or doughnut slices with a legend and titles.
namespace DevExpress.XtraCharts
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum ViewType
    {
        Pie,
    }

    public enum PieSweepDirection
    {
        Clockwise,
        Counterclockwise,
    }

    public enum PaletteScaleMode
    {
        Repeat,
    }

    public enum PieSeriesLabelPosition
    {
        Inside,
    }

    public enum LegendAlignmentHorizontal
    {
        LeftOutside,
    }

    public enum LegendAlignmentVertical
    {
        Center,
    }

    public class ChartControl : Control, ISupportInitialize
    {
        public ChartControl()
        {
            this.DoubleBuffered = true;
            this.Series.CollectionChanged += (sender, e) => this.Invalidate();
        }

        public string AppearanceNameSerializable { get; set; }

        public BorderOptions BorderOptions { get; } = new BorderOptions();

        public SimpleDiagram Diagram { get; set; }

        public Legend Legend { get; } = new Legend();

        public string PaletteName { get; set; }

        public Dictionary<string, Palette> PaletteRepository { get; } = new Dictionary<string, Palette>();

        public PivotGridDataSourceOptions PivotGridDataSourceOptions { get; } = new PivotGridDataSourceOptions();

        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        public Series[] SeriesSerializable
        {
            get => this.Series.ToArray();
            set
            {
                this.Series.Clear();
                foreach (Series series in value) this.Series.Add(series);
            }
        }

        public Series SeriesTemplate { get; } = new Series();

        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float top = 0;
            foreach (ChartTitle title in this.Titles.Where(t => t.Visibility != DefaultBoolean.False && !string.IsNullOrEmpty(t.Text)))
            {
                Font font = title.Font ?? this.Font;
                SizeF size = g.MeasureString(title.Text, font);
                g.DrawString(title.Text, font, Brushes.Black, (this.Width - size.Width) / 2, top);
                top += size.Height;
            }
            Series series = this.Series.FirstOrDefault();
            double total = series?.Points.Sum(p => Math.Max(0, p.Value)) ?? 0;
            if (total <= 0) return;
            PaletteEntry[] colors = this.PaletteName != null && this.PaletteRepository.TryGetValue(this.PaletteName, out Palette palette) ? palette.Entries : new PaletteEntry[0];
            float diameter = Math.Max(1, Math.Min(this.Height - top, this.Width / 2f) - 4);
            var pie = new RectangleF(this.Width - diameter - 4, top + (this.Height - top - diameter) / 2, diameter, diameter);
            float angle = -90;
            float direction = (series.View as DoughnutSeriesView)?.SweepDirection == PieSweepDirection.Counterclockwise ? -1 : 1;
            float legendY = pie.Y;
            for (int i = 0; i < series.Points.Count; i++)
            {
                SeriesPoint point = series.Points[i];
                Color color = colors.Length > 0 ? colors[i % colors.Length].Color : Color.FromArgb(unchecked((int)(0xFF4F81BD + (i * 0x00306030))));
                float sweep = (float)(360 * Math.Max(0, point.Value) / total) * direction;
                using (var brush = new SolidBrush(color))
                {
                    g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, angle, sweep);
                    if (this.Legend.Visibility != DefaultBoolean.False)
                    {
                        g.FillRectangle(brush, 2, legendY + 3, 8, 8);
                        g.DrawString(point.Argument, this.Font, Brushes.Black, 12, legendY);
                        legendY += this.Font.Height;
                    }
                }
                angle += sweep;
            }
            if (series.View is DoughnutSeriesView doughnut && doughnut.HoleRadiusPercent > 0)
            {
                float hole = pie.Width * doughnut.HoleRadiusPercent / 100;
                using (var brush = new SolidBrush(this.BackColor))
                {
                    g.FillEllipse(brush, pie.X + ((pie.Width - hole) / 2), pie.Y + ((pie.Height - hole) / 2), hole, hole);
                }
            }
        }
    }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles)
        {
            foreach (ChartTitle title in titles) this.Add(title);
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public DefaultBoolean Visibility { get; set; }
    }

    public class BorderOptions
    {
        public Color Color { get; set; }
    }

    /// <summary>The chart's parts take the designer's BeginInit/EndInit calls.</summary>
    public abstract class ChartElement : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SimpleDiagram : ChartElement
    {
        public bool EqualPieSize { get; set; }
    }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }

        public LegendAlignmentVertical AlignmentVertical { get; set; }

        public Margins Margins { get; } = new Margins();

        public DefaultBoolean Visibility { get; set; }
    }

    public class Margins
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    public class PivotGridDataSourceOptions
    {
        public bool AutoBindingSettingsEnabled { get; set; }

        public bool AutoLayoutSettingsEnabled { get; set; }
    }

    public class Palette
    {
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries)
        {
            this.Entries = entries;
        }

        internal PaletteEntry[] Entries { get; }
    }

    public class PaletteEntry
    {
        public PaletteEntry(Color color, Color color2)
        {
            this.Color = color;
        }

        internal Color Color { get; }
    }

    public class Series : ChartElement
    {
        public Series()
        {
        }

        public Series(string name, ViewType viewType)
        {
        }

        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();

        public DefaultBoolean LabelsVisibility { get; set; }

        public SeriesViewBase View { get; set; }

        public SeriesLabelBase Label { get; set; } = new DoughnutSeriesLabel();
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, double value)
        {
            this.Argument = argument;
            this.Value = value;
        }

        internal string Argument { get; }

        internal double Value { get; }
    }

    public class SeriesViewBase : ChartElement
    {
    }

    public class DoughnutSeriesView : SeriesViewBase
    {
        public int HoleRadiusPercent { get; set; }

        public bool RuntimeExploding { get; set; }

        public PieSweepDirection SweepDirection { get; set; }
    }

    public class SeriesLabelBase : ChartElement
    {
        public string TextPattern { get; set; }
    }

    public class DoughnutSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }
}
