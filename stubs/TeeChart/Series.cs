// Stand-in for Steema TeeChart (no registry serves it): the series. Each keeps its points (x, y,
// colour) in value lists and paints them plainly over its axes: lines, bars, Gantt bars, pointers,
// a rectangle shape. A point whose y is the series' DefaultNullValue counts as null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum ValueListOrder { None, Ascending, Descending }

    public enum VerticalAxis { Left, Right, Both, Custom }

    public enum TreatNullsStyle { Ignore, DontPaint, Skip, DoNotPaint = DontPaint }

    public enum MultiBars { None, Side, Stacked, Stacked100, SideAll, SelfStack }

    public enum PointerStyles { Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond, SmallDot, Nothing }

    public enum ShapeStyles { Rectangle, Circle, VertLine, HorizLine, Triangle, InvertTriangle, Line, Diamond, Cube, Cross, DiagCross, Star, Pyramid, InvertPyramid }

    /// <summary>The numbers of one dimension of a series' points.</summary>
    public class ValueList
    {
        private readonly Series series;
        internal List<double> Items = new List<double>();

        public ValueList(Series s)
        {
            series = s;
        }

        public bool DateTime { get; set; }
        /// <summary>
        /// Order starts as None and Add only appends, so points keep the order they were added in;
        /// in TeeChart, XValues starts as Ascending and each added point is put in x order.
        /// </summary>
        public ValueListOrder Order { get; set; }

        public int Count
        {
            get { return Items.Count; }
        }

        public double this[int index]
        {
            get { return Items[index]; }
            set { Items[index] = value; series.Repaint(); }
        }

        internal double Minimum
        {
            get { return Items.Count == 0 ? 0 : Items.Min(); }
        }

        internal double Maximum
        {
            get { return Items.Count == 0 ? 0 : Items.Max(); }
        }

        /// <summary>Sorts the points of the whole series by this list, as Order says.</summary>
        public void Sort()
        {
            if (Order != ValueListOrder.None)
                series.SortBy(this, Order == ValueListOrder.Descending);
        }
    }

    public class SeriesMarks : TextShape
    {
        /// <summary>
        /// No Draw override in this stub paints marks, so making them visible shows nothing, unlike
        /// TeeChart, which draws a mark at each point.
        /// </summary>
        public SeriesMarks(Chart c) : base(c)
        {
            Visible = false;
        }
    }

    /// <summary>The mark drawn at each point: HorizSize and VertSize are half its width and height.</summary>
    public class SeriesPointer
    {
        public bool Visible { get; set; } = true;
        public PointerStyles Style { get; set; }
        public int HorizSize { get; set; } = 4;
        public int VertSize { get; set; } = 4;

        internal void Draw(Graphics3D c, int x, int y, Color color)
        {
            if (!Visible || Style == PointerStyles.Nothing)
                return;
            c.Pen = new ChartPen();
            c.Brush = new ChartBrush { Color = color, Visible = true };
            // Every style other than Circle and Nothing is drawn as a rectangle in this stub,
            // unlike TeeChart, which draws each pointer shape, such as a triangle or a star.
            if (Style == PointerStyles.Circle)
                c.Ellipse(x - HorizSize, y - VertSize, x + HorizSize, y + VertSize);
            else
                c.Rectangle(Rectangle.FromLTRB(x - HorizSize, y - VertSize, x + HorizSize, y + VertSize));
        }
    }

    public class Series
    {
        private Chart chart;
        private Color color = Color.Empty;
        private bool active = true;
        private bool autoRepaint = true;
        internal List<Color> colors = new List<Color>();

        public Series() : this(null) { }

        public Series(Chart c)
        {
            XValues = new ValueList(this);
            YValues = new ValueList(this);
            Marks = new SeriesMarks(c);
            Chart = c;
        }

        /// <summary>Setting the chart adds the series to it (and takes it from the previous one).</summary>
        public Chart Chart
        {
            get { return chart; }
            set
            {
                if (chart == value) return;
                if (chart != null) chart.Series.Remove(this);
                chart = value;
                if (chart != null && !chart.Series.Contains(this)) chart.Series.Add(this);
            }
        }

        public ValueList XValues { get; private set; }
        internal ValueList YValues { get; private set; }
        public SeriesMarks Marks { get; private set; }
        public string Title { get; set; } = "";
        public double DefaultNullValue { get; set; }
        public TreatNullsStyle TreatNulls { get; set; }
        public VerticalAxis VertAxis { get; set; }

        public Color Color
        {
            get { return color; }
            set { color = value; Repaint(); }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; Repaint(); }
        }

        public bool Visible
        {
            get { return Active; }
            set { Active = value; }
        }

        public bool AutoRepaint
        {
            get { return autoRepaint; }
            set { autoRepaint = value; if (value) Repaint(); }
        }

        public int Count
        {
            get { return YValues.Count; }
        }

        internal Axis GetVertAxis
        {
            get { return chart == null ? null : VertAxis == VerticalAxis.Right ? chart.Axes.Right : chart.Axes.Left; }
        }

        internal Axis GetHorizAxis
        {
            get { return chart == null ? null : chart.Axes.Bottom; }
        }

        internal void Repaint()
        {
            if (autoRepaint && chart != null)
                chart.Invalidate();
        }

        public void BeginUpdate()
        {
            autoRepaint = false;
        }

        public void EndUpdate()
        {
            AutoRepaint = true;
        }

        /// <summary>Adds a point; an empty colour paints it in the series' colour.</summary>
        public int Add(double x, double y, Color c)
        {
            XValues.Items.Add(x);
            YValues.Items.Add(y);
            colors.Add(c);
            AddedPoint();
            Repaint();
            return Count - 1;
        }

        public int Add(double x, double y) { return Add(x, y, Color.Empty); }

        /// <summary>A point with a label; the plain painting shows no point labels, so the text is not kept.</summary>
        public int Add(double x, double y, string text) { return Add(x, y, Color.Empty); }
        public int Add(DateTime x, double y) { return Add(x.ToOADate(), y, Color.Empty); }
        public int Add(DateTime x, double y, Color c) { return Add(x.ToOADate(), y, c); }

        /// <summary>Another list (such as Gantt's end values) gets its value for the point just added.</summary>
        protected virtual void AddedPoint() { }

        public virtual void Clear()
        {
            foreach (ValueList l in Lists())
                l.Items.Clear();
            colors.Clear();
            Repaint();
        }

        protected virtual IEnumerable<ValueList> Lists()
        {
            yield return XValues;
            yield return YValues;
        }

        internal void SortBy(ValueList key, bool descending)
        {
            int[] order = new int[Count];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            Array.Sort(key.Items.ToArray(), order);
            if (descending) Array.Reverse(order);
            foreach (ValueList l in Lists())
            {
                double[] old = l.Items.ToArray();
                for (int i = 0; i < order.Length; i++) l.Items[i] = old[order[i]];
            }
            Color[] oldColors = colors.ToArray();
            for (int i = 0; i < order.Length; i++)
                colors[i] = oldColors[order[i]];
            Repaint();
        }

        public double MinXValue() { return XValues.Minimum; }
        public double MaxXValue() { return XValues.Maximum; }
        internal bool IsNull(int index)
        {
            return YValues[index] == DefaultNullValue;
        }

        internal Color ValueColor(int index)
        {
            Color c = colors[index];
            return c.IsEmpty ? Color : c;
        }

        internal int CalcXPos(int index) { return CalcXPosValue(XValues[index]); }
        internal int CalcYPos(int index) { return CalcYPosValue(YValues[index]); }
        public int CalcXPosValue(double value) { return GetHorizAxis.CalcPosValue(value); }
        internal int CalcYPosValue(double value) { return GetVertAxis.CalcPosValue(value); }
        public double XScreenToValue(int screenPos) { return GetHorizAxis.CalcPosPoint(screenPos); }
        public double YScreenToValue(int screenPos) { return GetVertAxis.CalcPosPoint(screenPos); }

        /// <summary>The x range of the non-null points; false when there is none.</summary>
        internal virtual bool XRange(out double min, out double max)
        {
            return Range(XValues, out min, out max);
        }

        internal virtual bool YRange(out double min, out double max)
        {
            return Range(YValues, out min, out max);
        }

        protected bool Range(ValueList list, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            for (int i = 0; i < Count; i++)
                if (!IsNull(i))
                {
                    min = Math.Min(min, list[i]);
                    max = Math.Max(max, list[i]);
                }
            return min <= max;
        }

        /// <summary>Paints the series on the canvas over its axes' last positions.</summary>
        internal virtual void Draw(Graphics3D c) { }

        /// <summary>The index of the point at a pixel, or -1.</summary>
        internal virtual int Clicked(int x, int y)
        {
            for (int i = 0; i < Count; i++)
                if (!IsNull(i) && Math.Abs(CalcXPos(i) - x) <= 3 && Math.Abs(CalcYPos(i) - y) <= 3)
                    return i;
            return -1;
        }
    }

    /// <summary>A line through the points; Stairs draws it as steps.</summary>
    public class BaseLine : Series
    {
        public BaseLine(Chart c) : base(c)
        {
            Pointer = new SeriesPointer { Visible = false };
        }

        public ChartPen LinePen { get; } = new ChartPen();
        public SeriesPointer Pointer { get; private set; }
        public bool Stairs { get; set; }
        public int LineHeight { get; set; }

        internal override void Draw(Graphics3D c)
        {
            c.Pen = new ChartPen(Color) { Width = LinePen.Width, Style = LinePen.Style, Visible = LinePen.Visible && Color.A > 0 };
            bool down = false;
            int px = 0, py = 0;
            for (int i = 0; i < Count; i++)
            {
                if (IsNull(i))
                {
                    if (TreatNulls == TreatNullsStyle.DontPaint) down = false;
                    continue;
                }
                int x = CalcXPos(i), y = CalcYPos(i);
                if (down)
                {
                    if (Stairs)
                    {
                        c.Line(px, py, x, py);
                        c.Line(x, py, x, y);
                    }
                    else
                        c.Line(px, py, x, y);
                }
                px = x;
                py = y;
                down = true;
            }
            for (int i = 0; i < Count; i++)
                if (!IsNull(i))
                    Pointer.Draw(c, CalcXPos(i), CalcYPos(i), ValueColor(i));
        }
    }

    public class Line : BaseLine
    {
        public Line() : this(null) { }
        public Line(Chart c) : base(c) { }
    }

    public class FastLine : BaseLine
    {
        public FastLine() : this(null) { }
        public FastLine(Chart c) : base(c) { }
    }

    /// <summary>Vertical bars from Origin to each point, BarWidthPercent of the space between points wide.</summary>
    public class Bar : Series
    {
        public Bar() : this(null) { }
        public Bar(Chart c) : base(c) { }

        public int BarWidthPercent { get; set; } = 70;
        public int OffsetPercent { get; set; }
        /// <summary>
        /// No drawing code reads MultiBar: each bar is placed on its own x, moved only by
        /// OffsetPercent, so the bars of several Bar series overlap, unlike TeeChart, which sets
        /// them side by side or stacks them.
        /// </summary>
        public MultiBars MultiBar { get; set; } = MultiBars.Side;
        public double Origin { get; set; }

        internal override bool YRange(out double min, out double max)
        {
            bool any = base.YRange(out min, out max);
            if (any && Math.Abs(Origin) < 1e30)
            {
                min = Math.Min(min, Origin);
                max = Math.Max(max, Origin);
            }
            return any;
        }

        /// <summary>The bar's width in pixels.</summary>
        protected virtual double BarWidth(int index)
        {
            Axis a = GetHorizAxis;
            double step = Count > 1 ? Math.Abs(XValues.Maximum - XValues.Minimum) / (Count - 1) : 1;
            return Math.Abs(a.CalcPos(XValues[index] + step) - a.CalcPos(XValues[index])) * BarWidthPercent / 100.0;
        }

        internal Rectangle BarBounds(int index)
        {
            double w = BarWidth(index);
            double x = GetHorizAxis.CalcPos(XValues[index]) + w * OffsetPercent / 100.0;
            int y = CalcYPos(index);
            int y0 = CalcYPosValue(Origin);
            return Rectangle.FromLTRB(Utils.Round(x - w / 2), Math.Min(y, y0), Utils.Round(x + w / 2), Math.Max(y, y0));
        }

        internal override void Draw(Graphics3D c)
        {
            c.Pen = new ChartPen();
            for (int i = 0; i < Count; i++)
                if (!IsNull(i))
                {
                    c.Brush = new ChartBrush { Color = ValueColor(i), Visible = true };
                    c.Rectangle(BarBounds(i));
                }
        }

        internal override int Clicked(int x, int y)
        {
            for (int i = 0; i < Count; i++)
                if (!IsNull(i) && BarBounds(i).Contains(x, y))
                    return i;
            return -1;
        }
    }

    /// <summary>Horizontal bars from a start to an end value at a y, Pointer.VertSize pixels above and below it.</summary>
    public class Gantt : Series
    {
        public Gantt() : this(null) { }

        public Gantt(Chart c) : base(c)
        {
            EndValues = new ValueList(this);
            Pointer = new SeriesPointer();
        }

        internal ValueList EndValues { get; private set; }
        public SeriesPointer Pointer { get; private set; }

        private double nextEnd;

        public int Add(double start, double end, double y, Color c)
        {
            nextEnd = end;
            return Add(start, y, c);
        }

        public int Add(DateTime start, DateTime end, double y, Color c)
        {
            return Add(start.ToOADate(), end.ToOADate(), y, c);
        }

        protected override void AddedPoint()
        {
            EndValues.Items.Add(nextEnd);
        }

        protected override IEnumerable<ValueList> Lists()
        {
            yield return XValues;
            yield return YValues;
            yield return EndValues;
        }

        internal override bool XRange(out double min, out double max)
        {
            bool any = Range(XValues, out min, out max);
            double a, b;
            if (Range(EndValues, out a, out b))
            {
                min = Math.Min(min, a);
                max = Math.Max(max, b);
            }
            return any;
        }

        private Rectangle BarBounds(int i)
        {
            int y = CalcYPos(i);
            return Rectangle.FromLTRB(CalcXPos(i), y - Pointer.VertSize, CalcXPosValue(EndValues[i]), y + Pointer.VertSize);
        }

        internal override void Draw(Graphics3D c)
        {
            c.Pen = new ChartPen { Visible = false };
            for (int i = 0; i < Count; i++)
                if (!IsNull(i))
                {
                    c.Brush = new ChartBrush { Color = ValueColor(i), Visible = true };
                    c.Rectangle(BarBounds(i));
                }
        }

        internal override int Clicked(int x, int y)
        {
            for (int i = 0; i < Count; i++)
                if (!IsNull(i) && BarBounds(i).Contains(x, y))
                    return i;
            return -1;
        }
    }

    /// <summary>A rectangle (or ellipse) between its first two points.</summary>
    public class Shape : Series
    {
        public Shape() : this(null) { }
        public Shape(Chart c) : base(c) { }

        public ShapeStyles Style { get; set; }

        private Rectangle Bounds()
        {
            int x0 = CalcXPos(0), x1 = CalcXPos(1), y0 = CalcYPos(0), y1 = CalcYPos(1);
            return Rectangle.FromLTRB(Math.Min(x0, x1), Math.Min(y0, y1), Math.Max(x0, x1), Math.Max(y0, y1));
        }

        internal override void Draw(Graphics3D c)
        {
            if (Count < 2)
                return;
            c.Pen = new ChartPen { Visible = Color.A == 255 };
            c.Brush = new ChartBrush { Color = Color, Visible = true };
            // Only Circle differs here; every other style, such as Triangle or Star, is drawn as a
            // rectangle, unlike TeeChart, which draws each shape.
            if (Style == ShapeStyles.Circle)
            {
                Rectangle r = Bounds();
                c.Ellipse(r.Left, r.Top, r.Right, r.Bottom);
            }
            else
                c.Rectangle(Bounds());
        }

        internal override int Clicked(int x, int y)
        {
            return Count >= 2 && Bounds().Contains(x, y) ? 0 : -1;
        }
    }

    /// <summary>A grid of y values over x and z; the OpenGL canvas asks it for the corners of each cell.</summary>
    public class Surface : Series
    {
        public Surface() : this(null) { }

        public Surface(Chart c) : base(c)
        {
            ZValues = new ValueList(this);
        }

        internal ValueList ZValues { get; private set; }

        /// <summary>The screen points of column x and its neighbour x - 1 at row z; false where the grid has no point.</summary>
        public bool FastCalcPoints(int x, int z, out Point3D p0, out Point3D p1, out Color c0, out Color c1)
        {
            int i0 = Find(x - 1, z), i1 = Find(x, z);
            p0 = p1 = new Point3D();
            c0 = c1 = Color.Empty;
            if (i0 < 0 || i1 < 0)
                return false;
            p0 = new Point3D { X = CalcXPos(i0), Y = CalcYPos(i0), Z = (int)ZValues[i0] };
            p1 = new Point3D { X = CalcXPos(i1), Y = CalcYPos(i1), Z = (int)ZValues[i1] };
            c0 = ValueColor(i0);
            c1 = ValueColor(i1);
            return true;
        }

        private int Find(int x, int z)
        {
            for (int i = 0; i < Count; i++)
                if ((int)XValues[i] == x && (int)ZValues[i] == z)
                    return i;
            return -1;
        }
    }

    public class SeriesCollection : CollectionBase
    {
        private static readonly Color[] palette =
        {
            Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.White, Color.Gray, Color.Fuchsia, Color.Teal,
            Color.Navy, Color.Maroon, Color.Lime, Color.Olive, Color.Purple, Color.Silver, Color.Aqua, Color.Black,
        };

        private readonly Chart chart;

        public SeriesCollection(Chart c)
        {
            chart = c;
        }

        public Series this[int index]
        {
            get { return (Series)List[index]; }
        }

        public Series Add(Series s)
        {
            if (!List.Contains(s))
                List.Add(s);
            // A series without a colour of its own takes the next one of the palette.
            if (s.Color.IsEmpty)
                s.Color = palette[(List.Count - 1) % palette.Length];
            if (s.Chart != chart)
                s.Chart = chart;
            chart.Invalidate();
            return s;
        }

        public void Remove(Series s)
        {
            if (List.Contains(s))
                List.Remove(s);
            chart.Invalidate();
        }

        public bool Contains(Series s)
        {
            return List.Contains(s);
        }

        public int IndexOf(Series s)
        {
            return List.IndexOf(s);
        }

        protected override void OnClearComplete()
        {
            chart.Invalidate();
        }
    }
}
