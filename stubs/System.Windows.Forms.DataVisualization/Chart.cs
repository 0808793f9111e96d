// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting), whose Mono build throws
// NotImplementedException as soon as a chart area is added; a chart renderer that is not rebuilt: it keeps the chart
// areas, legends, titles, series and their points, and draws the titles and each series' points as a plain line in its
// area (the first area for a series that names none), on screen and, through Printing.PrintPaint, on a page.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { None, TopBottom }

    /// <summary>
    /// Only Line exists here, where the library's enum has many chart types; Draw ignores ChartType
    /// anyway and draws every series as a line.
    /// </summary>
    public enum SeriesChartType { Line }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public string Title { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public int ShadowOffset { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class DataPointCollection
    {
        internal readonly List<double[]> XY = new List<double[]>();

        /// <summary>Adds a point; a DateTime X is kept as its OLE Automation date, as the chart's axes take it.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            // Only the first Y value is kept, where the library stores every Y value passed to
            // AddXY.
            XY.Add(new[] { xValue is DateTime d ? d.ToOADate() : Convert.ToDouble(xValue), Convert.ToDouble(yValue[0]) });
            return XY.Count - 1;
        }
    }

    public class Series
    {
        public Series() { }
        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    /// <summary>A chart's list of areas, legends, series or titles; a change repaints the chart.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Control _owner;
        internal ChartElementCollection(Control owner) { _owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); _owner.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); _owner.Invalidate(); }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Control owner) : base(owner) { }
        public Title Add(string name) { var title = new Title { Name = name }; Add(title); return title; }
    }

    public class PrintingManager
    {
        private readonly Chart _chart;
        internal PrintingManager(Chart chart) { _chart = chart; }
        public void PrintPaint(Graphics graphics, Rectangle position) { _chart.Draw(graphics, position); }
    }

    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Series colours cycle through these four, not the library's default palette.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.Firebrick, Color.SeaGreen, Color.DarkOrange };

        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new ChartElementCollection<Series>(this);
            Titles = new TitleCollection(this);
            Printing = new PrintingManager(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public ChartElementCollection<Legend> Legends { get; }
        public ChartElementCollection<Series> Series { get; }
        public TitleCollection Titles { get; }
        public PrintingManager Printing { get; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>Draws the titles at the top, then the areas one below the other, each with its series' lines.</summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            int top = bounds.Top;
            foreach (Title title in Titles)
            {
                var size = g.MeasureString(title.Text ?? "", Font);
                g.DrawString(title.Text ?? "", Font, Brushes.Black, bounds.Left + (bounds.Width - size.Width) / 2, top);
                top += (int)size.Height + 2;
            }
            if (ChartAreas.Count == 0)
                return;
            int height = (bounds.Bottom - top) / ChartAreas.Count;
            for (int a = 0; a < ChartAreas.Count; a++)
            {
                ChartArea area = ChartAreas[a];
                var rect = new Rectangle(bounds.Left + 10, top + a * height + 5, bounds.Width - 20, height - 10);
                g.DrawRectangle(Pens.Gray, rect);
                var lines = Series.Where(s => s.ChartArea == area.Name || (string.IsNullOrEmpty(s.ChartArea) && a == 0)).ToList();
                var all = lines.SelectMany(s => s.Points.XY).ToList();
                if (all.Count == 0)
                    continue;
                double x0 = double.IsNaN(area.AxisX.Minimum) ? all.Min(p => p[0]) : area.AxisX.Minimum;
                double x1 = double.IsNaN(area.AxisX.Maximum) ? all.Max(p => p[0]) : area.AxisX.Maximum;
                double y0 = double.IsNaN(area.AxisY.Minimum) ? all.Min(p => p[1]) : area.AxisY.Minimum;
                double y1 = double.IsNaN(area.AxisY.Maximum) ? all.Max(p => p[1]) : area.AxisY.Maximum;
                for (int s = 0; s < lines.Count; s++)
                {
                    PointF[] points = lines[s].Points.XY.Select(p => new PointF(
                        rect.Left + (float)(x1 > x0 ? (p[0] - x0) / (x1 - x0) * rect.Width : rect.Width / 2),
                        rect.Bottom - (float)(y1 > y0 ? (p[1] - y0) / (y1 - y0) * rect.Height : rect.Height / 2))).ToArray();
                    using (var pen = new Pen(Palette[s % Palette.Length], 2))
                    using (var brush = new SolidBrush(pen.Color))
                    {
                        if (points.Length > 1)
                            g.DrawLines(pen, points);
                        foreach (PointF p in points)
                            g.FillRectangle(brush, p.X - 2, p.Y - 2, 5, 5);
                    }
                }
            }
        }
    }
}
