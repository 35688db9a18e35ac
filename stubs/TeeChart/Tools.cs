// Stand-in for Steema TeeChart (no registry serves it): the chart's tools. A cursor is a line at a
// value that the mouse drags (raising Change); a colour line marks a value of one axis.
using System;
using System.Collections;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public enum CursorToolStyles { Horizontal, Vertical, Both }

    public enum ScrollBarDrawStyle { Always, WhenNeeded, Never }

    public class Tool
    {
        private Chart chart;
        private bool active = true;

        public Tool() : this(null) { }

        public Tool(Chart c)
        {
            Chart = c;
        }

        /// <summary>Setting the chart adds the tool to it.</summary>
        public Chart Chart
        {
            get { return chart; }
            set
            {
                if (chart == value) return;
                if (chart != null) chart.Tools.Remove(this);
                chart = value;
                if (chart != null) chart.Tools.Add(this);
            }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; Invalidate(); }
        }

        public ChartPen Pen { get; } = new ChartPen();

        protected void Invalidate()
        {
            if (chart != null)
                chart.Invalidate();
        }

        internal virtual void Draw(Graphics3D c) { }

        /// <summary>A mouse event over the chart; true when the tool took it.</summary>
        internal virtual bool Mouse(MouseEventKind kind, MouseEventArgs e) { return false; }
    }

    internal enum MouseEventKind { Down, Move, Up }

    public class ToolsCollection : CollectionBase
    {
        private readonly Chart chart;

        public ToolsCollection(Chart c)
        {
            chart = c;
        }

        public Tool this[int index]
        {
            get { return (Tool)List[index]; }
        }

        public Tool Add(Tool t)
        {
            if (!List.Contains(t))
                List.Add(t);
            if (t.Chart != chart)
                t.Chart = chart;
            chart.Invalidate();
            return t;
        }

        public void Remove(Tool t)
        {
            if (List.Contains(t))
                List.Remove(t);
            chart.Invalidate();
        }

        public int IndexOf(Tool t)
        {
            return List.IndexOf(t);
        }
    }

    public class CursorChangeEventArgs : EventArgs
    {
        public double XValue;
        public double YValue;
    }

    public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

    /// <summary>A vertical and/or horizontal line at XValue/YValue over the axes of Series (or the
    /// chart's left and bottom axes). Dragging it with the mouse moves it; Snap moves it to the
    /// nearest point of Series. Every move raises Change.</summary>
    public class CursorTool : Tool
    {
        private double xValue;
        private double yValue;
        private bool dragging;

        public CursorTool() : this(null) { }
        public CursorTool(Chart c) : base(c) { }

        public CursorToolStyles Style { get; set; } = CursorToolStyles.Both;
        public Series Series { get; set; }
        public bool Snap { get; set; }

        public event CursorChangeEventHandler Change;

        public double XValue
        {
            get { return xValue; }
            set { MoveTo(value, yValue); }
        }

        public double YValue
        {
            get { return yValue; }
            set { MoveTo(xValue, value); }
        }

        private Axis HorizAxis
        {
            get { return Series != null ? Series.GetHorizAxis : Chart.Axes.Bottom; }
        }

        private Axis VertAxis
        {
            get { return Series != null ? Series.GetVertAxis : Chart.Axes.Left; }
        }

        private void MoveTo(double x, double y)
        {
            bool moved = x != xValue || y != yValue;
            xValue = x;
            yValue = y;
            if (moved)
                OnChange();
        }

        private void OnChange()
        {
            Invalidate();
            if (Change != null)
                Change(this, new CursorChangeEventArgs { XValue = xValue, YValue = yValue });
        }

        /// <summary>Moves the cursor to the point of Series nearest to it (by x for a vertical cursor, by y for a horizontal one).</summary>
        public void SnapToPoint()
        {
            int i = NearestPoint(xValue, yValue);
            if (i < 0)
                return;
            double x = Style == CursorToolStyles.Horizontal ? xValue : Series.XValues[i];
            double y = Style == CursorToolStyles.Vertical ? yValue : Series.YValues[i];
            bool moved = x != xValue || y != yValue;
            xValue = x;
            yValue = y;
            if (moved)
                OnChange();
        }

        private int NearestPoint(double x, double y)
        {
            if (Series == null)
                return -1;
            int best = -1;
            double distance = double.MaxValue;
            for (int i = 0; i < Series.Count; i++)
            {
                if (Series.IsNull(i))
                    continue;
                double dx = Style == CursorToolStyles.Horizontal ? 0 : Series.XValues[i] - x;
                double dy = Style == CursorToolStyles.Vertical ? 0 : Series.YValues[i] - y;
                double d = dx * dx + dy * dy;
                if (d < distance)
                {
                    distance = d;
                    best = i;
                }
            }
            return best;
        }

        internal override void Draw(Graphics3D c)
        {
            System.Drawing.Rectangle r = Chart.ChartRect;
            c.Pen = Pen;
            if (Style != CursorToolStyles.Horizontal)
            {
                int x = HorizAxis.CalcPosValue(xValue);
                if (x >= r.Left && x <= r.Right)
                    c.VerticalLine(x, r.Top, r.Bottom);
            }
            if (Style != CursorToolStyles.Vertical)
            {
                int y = VertAxis.CalcPosValue(yValue);
                if (y >= r.Top && y <= r.Bottom)
                    c.HorizontalLine(r.Left, r.Right, y);
            }
        }

        private bool Near(int x, int y)
        {
            bool v = Style != CursorToolStyles.Horizontal && Math.Abs(HorizAxis.CalcPosValue(xValue) - x) <= 3;
            bool h = Style != CursorToolStyles.Vertical && Math.Abs(VertAxis.CalcPosValue(yValue) - y) <= 3;
            return v || h;
        }

        internal override bool Mouse(MouseEventKind kind, MouseEventArgs e)
        {
            if (kind == MouseEventKind.Down && e.Button == MouseButtons.Left && Near(e.X, e.Y))
                dragging = true;
            else if (kind == MouseEventKind.Up)
                dragging = false;
            else if (kind == MouseEventKind.Move && dragging)
            {
                double x = Style == CursorToolStyles.Horizontal ? xValue : HorizAxis.CalcPosPoint(e.X);
                double y = Style == CursorToolStyles.Vertical ? yValue : VertAxis.CalcPosPoint(e.Y);
                int i = Snap ? NearestPoint(x, y) : -1;
                if (i >= 0)
                {
                    if (Style != CursorToolStyles.Horizontal) x = Series.XValues[i];
                    if (Style != CursorToolStyles.Vertical) y = Series.YValues[i];
                }
                MoveTo(x, y);
                return true;
            }
            return dragging;
        }
    }

    /// <summary>A line across the plot area at Value of Axis.</summary>
    public class ColorLine : Tool
    {
        private double value;

        public ColorLine() : this(null) { }

        public ColorLine(Chart c) : base(c)
        {
            Pen.Color = System.Drawing.Color.Red;
        }

        public Axis Axis { get; set; }
        /// <summary>
        /// AllowDrag is stored but nothing here reads it, and ColorLine has no mouse handling, so
        /// the line never follows a drag in this stub, unlike TeeChart, where a ColorLine with
        /// AllowDrag set can be dragged.
        /// </summary>
        public bool AllowDrag { get; set; } = true;

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        internal override void Draw(Graphics3D c)
        {
            if (Axis == null)
                return;
            System.Drawing.Rectangle r = Chart.ChartRect;
            int p = Axis.CalcPosValue(value);
            c.Pen = Pen;
            if (Axis.Horizontal)
                c.VerticalLine(p, r.Top, r.Bottom);
            else
                c.HorizontalLine(r.Left, r.Right, p);
        }
    }

    /// <summary>A bar beside the legend when its items don't all fit; a click above or below the
    /// thumb scrolls the legend by one item.</summary>
    public class LegendScrollBar : Tool
    {
        public LegendScrollBar() : this(null) { }
        public LegendScrollBar(Chart c) : base(c) { }

        public ScrollBarDrawStyle DrawStyle { get; set; } = ScrollBarDrawStyle.Always;

        /// <summary>The first legend item shown.</summary>
        public int Position
        {
            get { return Chart != null ? Chart.Legend.FirstValue : 0; }
            set
            {
                if (Chart != null)
                    Chart.Legend.FirstValue = value;
                Invalidate();
            }
        }

        private bool Shown
        {
            get
            {
                Legend l = Chart.Legend;
                return l.Visible && l.ItemCount > 0 && (DrawStyle == ScrollBarDrawStyle.Always
                    || DrawStyle == ScrollBarDrawStyle.WhenNeeded && l.ItemCount > l.FitCount);
            }
        }

        private System.Drawing.Rectangle Bar
        {
            get
            {
                System.Drawing.Rectangle r = Chart.Legend.Bounds;
                return new System.Drawing.Rectangle(r.Right - 8, r.Top, 8, r.Height);
            }
        }

        internal override void Draw(Graphics3D c)
        {
            if (!Shown)
                return;
            Legend l = Chart.Legend;
            System.Drawing.Rectangle bar = Bar;
            c.Pen = Pen;
            c.Brush = new ChartBrush { Color = System.Drawing.Color.WhiteSmoke, Visible = true };
            c.Rectangle(bar);
            int first = System.Math.Max(0, System.Math.Min(l.FirstValue, l.ItemCount - l.FitCount));
            int top = bar.Top + bar.Height * first / l.ItemCount;
            int height = System.Math.Max(4, bar.Height * System.Math.Min(l.FitCount, l.ItemCount) / l.ItemCount);
            c.Brush = new ChartBrush { Color = System.Drawing.Color.Gray, Visible = true };
            c.Rectangle(new System.Drawing.Rectangle(bar.Left, top, bar.Width, height));
        }

        internal override bool Mouse(MouseEventKind kind, MouseEventArgs e)
        {
            if (kind != MouseEventKind.Down || !Shown || !Bar.Contains(e.X, e.Y))
                return false;
            Legend l = Chart.Legend;
            int first = System.Math.Max(0, System.Math.Min(l.FirstValue, l.ItemCount - l.FitCount));
            int thumb = Bar.Top + Bar.Height * first / l.ItemCount;
            l.FirstValue = System.Math.Max(0, System.Math.Min(l.ItemCount - l.FitCount, first + (e.Y < thumb ? -1 : 1)));
            Invalidate();
            return true;
        }
    }
}
