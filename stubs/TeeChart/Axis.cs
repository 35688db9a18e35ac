// Stand-in for Steema TeeChart (no registry serves it): the chart's axes. Each axis keeps its range
// (set, or worked out from its series), increment and labels; it maps values to pixels over the plot
// area and paints its line, grid, ticks and labels, asking the chart's GetAxisLabel event for each
// label's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    /// <summary>
    /// Only None changes anything in this stub; every other style labels values at each increment,
    /// whereas TeeChart's Text and Mark styles label the series' points with their texts and marks.
    /// </summary>
    public enum AxisLabelStyle { Auto, None, Value, Mark, Text, PointIndex }

    public class GetAxisLabelEventArgs : EventArgs
    {
        public GetAxisLabelEventArgs(Series s, int valueIndex, string labelText)
        {
            Series = s;
            ValueIndex = valueIndex;
            LabelText = labelText;
        }

        public Series Series { get; private set; }
        public int ValueIndex { get; private set; }
        public string LabelText { get; set; }
    }

    public delegate void GetAxisLabelEventHandler(object sender, GetAxisLabelEventArgs e);

    public class AxisTitle : TextShape
    {
        public AxisTitle(Chart c) : base(c)
        {
            Transparent = true;
        }
    }

    public class GridPen : ChartPen
    {
        public GridPen() : base(Color.Gray) { Style = System.Drawing.Drawing2D.DashStyle.Dot; }
    }

    public class TicksPen : ChartPen
    {
        public int Length { get; set; } = 4;
    }

    public class AxisLabelItem : TextShape
    {
        public AxisLabelItem(Chart c, double value, string text) : base(c)
        {
            Value = value;
            Text = text;
            Transparent = true;
        }

        public double Value { get; set; }
    }

    /// <summary>The custom labels of an axis; when there are any, the axis shows only these.</summary>
    public class AxisLabelsItems : ArrayList
    {
        private readonly Axis axis;

        public AxisLabelsItems(Axis a)
        {
            axis = a;
        }

        public new AxisLabelItem this[int index]
        {
            get { return (AxisLabelItem)base[index]; }
        }

        public AxisLabelItem Add(double value)
        {
            return Add(value, "");
        }

        public AxisLabelItem Add(double value, string text)
        {
            AxisLabelItem item = new AxisLabelItem(axis.Chart, value, text);
            base.Add(item);
            return item;
        }
    }

    public class AxisLabels : TextShape
    {
        public AxisLabels(Axis a) : base(a.Chart)
        {
            Items = new AxisLabelsItems(a);
            Transparent = true;
        }

        public AxisLabelsItems Items { get; private set; }
        public string DateTimeFormat { get; set; } = "";
        public AxisLabelStyle Style { get; set; }
        public int CustomSize { get; set; }
    }

    public class Axis
    {
        private double minimum;
        private double maximum;
        private double iMin;
        private double iMax;

        internal Axis(Chart c, bool horizontal, bool otherSide)
        {
            Chart = c;
            Horizontal = horizontal;
            OtherSide = otherSide;
            Labels = new AxisLabels(this);
            Title = new AxisTitle(c);
        }

        public Chart Chart { get; private set; }
        internal bool Horizontal { get; private set; }
        internal bool OtherSide { get; private set; }
        public AxisLabels Labels { get; private set; }
        /// <summary>
        /// The axis title is never painted and gets no room in this stub, whereas TeeChart draws it
        /// beside its axis when it has text.
        /// </summary>
        public AxisTitle Title { get; private set; }
        public ChartPen AxisPen { get; } = new ChartPen { Width = 2 };
        public GridPen Grid { get; } = new GridPen();
        public TicksPen Ticks { get; } = new TicksPen();
        /// <summary>
        /// TicksInner and MinorTicks are kept but never painted in this stub, whereas TeeChart
        /// draws minor ticks between the labels when they are visible.
        /// </summary>
        public TicksPen TicksInner { get; } = new TicksPen { Visible = false };
        public TicksPen MinorTicks { get; } = new TicksPen { Length = 2 };
        public bool Visible { get; set; } = true;
        public bool AutomaticMinimum { get; set; } = true;
        public bool AutomaticMaximum { get; set; } = true;

        /// <summary>Pixel positions of the axis' ends on the last painted plot area.</summary>
        internal int IStartPos { get; private set; }
        internal int IEndPos { get; private set; }

        public bool Automatic
        {
            get { return AutomaticMinimum && AutomaticMaximum; }
            set { AutomaticMinimum = AutomaticMaximum = value; }
        }

        /// <summary>The range in use: the set one, or the one worked out from the axis' series.</summary>
        public double Minimum
        {
            get { AdjustRange(); return iMin; }
            set { minimum = value; iMin = value; Chart.Invalidate(); }
        }

        public double Maximum
        {
            get { AdjustRange(); return iMax; }
            set { maximum = value; iMax = value; Chart.Invalidate(); }
        }

        /// <summary>The series that this axis serves.</summary>
        private IEnumerable<Series> AxisSeries()
        {
            foreach (Series s in Chart.Series)
                if (s.Active && (s.GetHorizAxis == this || s.GetVertAxis == this))
                    yield return s;
        }

        internal bool IsDateTime
        {
            get
            {
                foreach (Series s in AxisSeries())
                    if ((Horizontal ? s.XValues : s.YValues).DateTime)
                        return true;
                return false;
            }
        }

        internal void AdjustRange()
        {
            double lo = minimum, hi = maximum;
            if (AutomaticMinimum || AutomaticMaximum)
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (Series s in AxisSeries())
                {
                    double a, b;
                    if (Horizontal ? s.XRange(out a, out b) : s.YRange(out a, out b))
                    {
                        min = Math.Min(min, a);
                        max = Math.Max(max, b);
                    }
                }
                if (min <= max)
                {
                    if (min == max)
                    {
                        min -= 1;
                        max += 1;
                    }
                    if (AutomaticMinimum) lo = min;
                    if (AutomaticMaximum) hi = max;
                }
            }
            iMin = lo;
            iMax = hi;
        }

        internal void SetPositions(int start, int end)
        {
            IStartPos = start;
            IEndPos = end;
        }

        /// <summary>The pixel of a value: left to right on a horizontal axis, bottom to top on a vertical one.</summary>
        internal int CalcPosValue(double value)
        {
            return Utils.Round(CalcPos(value));
        }

        internal double CalcPos(double value)
        {
            double range = iMax - iMin;
            double f = range == 0 ? 0 : (value - iMin) / range;
            if (!Horizontal)
                f = 1 - f;
            double p = IStartPos + f * (IEndPos - IStartPos);
            // Far-off values (such as a null point's float.MinValue) stay just off the plot.
            return double.IsNaN(p) ? -1e6 : Math.Max(-1e6, Math.Min(1e6, p));
        }

        /// <summary>The value at a pixel; the inverse of CalcPosValue.</summary>
        internal double CalcPosPoint(int position)
        {
            int size = IEndPos - IStartPos;
            double f = size == 0 ? 0 : (position - IStartPos) / (double)size;
            if (!Horizontal)
                f = 1 - f;
            return iMin + f * (iMax - iMin);
        }

        internal string LabelText(double value)
        {
            if (IsDateTime)
            {
                string format = Labels.DateTimeFormat;
                DateTime d = DateTime.FromOADate(value);
                return d.ToString(string.IsNullOrEmpty(format) ? (iMax - iMin < 1 ? "T" : "d") : format);
            }
            return value.ToString("#,##0.###");
        }

        /// <summary>The labels to show: the custom items, or values at each increment.</summary>
        internal List<KeyValuePair<double, string>> LabelValues(Graphics3D c)
        {
            List<KeyValuePair<double, string>> list = new List<KeyValuePair<double, string>>();
            if (Labels.Items.Count > 0)
            {
                foreach (AxisLabelItem item in Labels.Items)
                    list.Add(new KeyValuePair<double, string>(item.Value, item.Text));
                return list;
            }
            if (Labels.Style == AxisLabelStyle.None || iMax <= iMin)
                return list;

            int pixels = Math.Abs(IEndPos - IStartPos);
            c.Font = Labels.Font;
            double size = Horizontal ? c.TextWidth(LabelText(iMax)) + 10 : c.TextHeight("0") * 2;
            int most = Math.Max(1, (int)(pixels / Math.Max(1, size)));
            double step = IsDateTime ? DateStep((iMax - iMin) / most) : NiceStep((iMax - iMin) / most);

            for (double v = Math.Ceiling(iMin / step) * step; v <= iMax + step * 1e-9; v += step)
                list.Add(new KeyValuePair<double, string>(v, LabelText(v)));
            return list;
        }

        /// <summary>Steps of a date axis, in days: seconds, minutes and hours that read well, then whole days.</summary>
        private static readonly double[] dateSteps =
        {
            1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400,
        };

        private static double DateStep(double raw)
        {
            foreach (double seconds in dateSteps)
                if (seconds / 86400 >= raw)
                    return seconds / 86400;
            return Math.Ceiling(NiceStep(raw));
        }

        private static double NiceStep(double raw)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double m in new[] { 1.0, 2.0, 5.0, 10.0 })
                if (m * p >= raw)
                    return m * p;
            return 10 * p;
        }

        internal void Draw(Graphics3D c, Rectangle r)
        {
            int pos = Horizontal ? (OtherSide ? r.Top : r.Bottom) : (OtherSide ? r.Right : r.Left);
            List<KeyValuePair<double, string>> labels = LabelValues(c);

            foreach (KeyValuePair<double, string> l in labels)
            {
                int p = CalcPosValue(l.Key);
                if (Grid.Visible)
                {
                    c.Pen = Grid;
                    if (Horizontal)
                        c.VerticalLine(p, r.Top, r.Bottom);
                    else
                        c.HorizontalLine(r.Left, r.Right, p);
                }
            }

            c.Pen = AxisPen;
            if (Horizontal)
                c.HorizontalLine(r.Left, r.Right, pos);
            else
                c.VerticalLine(pos, r.Top, r.Bottom);

            if (!Labels.Visible)
                return;
            c.Font = Labels.Font;
            int h = (int)c.TextHeight("0");
            foreach (KeyValuePair<double, string> l in labels)
            {
                int p = CalcPosValue(l.Key);
                if (p < IStartPos - 1 && p < IEndPos - 1 || p > IStartPos + 1 && p > IEndPos + 1)
                    continue;
                GetAxisLabelEventArgs e = new GetAxisLabelEventArgs(null, -1, l.Value);
                Chart.OnGetAxisLabel(this, e);
                c.Pen = Ticks;
                if (Horizontal)
                {
                    int dir = OtherSide ? -1 : 1;
                    if (Ticks.Visible) c.VerticalLine(p, pos, pos + dir * Ticks.Length);
                    c.SetTextAlign(StringAlignment.Center);
                    c.TextOut(p, OtherSide ? pos - Ticks.Length - h : pos + Ticks.Length, e.LabelText);
                }
                else
                {
                    int dir = OtherSide ? 1 : -1;
                    if (Ticks.Visible) c.HorizontalLine(pos, pos + dir * Ticks.Length, p);
                    c.SetTextAlign(OtherSide ? StringAlignment.Near : StringAlignment.Far);
                    c.TextOut(pos + dir * (Ticks.Length + 2), p - h / 2, e.LabelText);
                }
            }
        }

        /// <summary>Room the labels take beside the plot area.</summary>
        internal int LabelSpace(Graphics3D c)
        {
            if (!Visible || !Labels.Visible)
                return 0;
            if (Labels.CustomSize > 0)
                return Labels.CustomSize;
            c.Font = Labels.Font;
            if (Horizontal)
                return (int)c.TextHeight("0") + Ticks.Length + 2;
            int w = 0;
            foreach (KeyValuePair<double, string> l in LabelValues(c))
                w = Math.Max(w, (int)c.TextWidth(l.Value));
            return w + Ticks.Length + 4;
        }
    }

    public class Axes
    {
        public Axes(Chart c)
        {
            Left = new Axis(c, false, false);
            Right = new Axis(c, false, true);
            Top = new Axis(c, true, true);
            Bottom = new Axis(c, true, false);
            // The depth axes are never laid out or painted in this stub, even if made visible,
            // unlike TeeChart, which draws a visible depth axis on a 3D chart.
            Depth = new Axis(c, false, false) { Visible = false };
            DepthTop = new Axis(c, false, true) { Visible = false };
        }

        public Axis Left { get; private set; }
        public Axis Right { get; private set; }
        public Axis Top { get; private set; }
        public Axis Bottom { get; private set; }
        public Axis Depth { get; private set; }
        public Axis DepthTop { get; private set; }
        /// <summary>
        /// Never read in this stub: the axes are always painted before the series, so setting it
        /// false does not bring them in front of the series as it does in TeeChart.
        /// </summary>
        public bool DrawBehind { get; set; } = true;

        private IEnumerable<Axis> Shown(Chart chart)
        {
            foreach (Axis a in new[] { Left, Right, Top, Bottom })
            {
                bool used = false;
                foreach (Series s in chart.Series)
                    used |= s.Active && (s.GetHorizAxis == a || s.GetVertAxis == a);
                if (a.Visible && (used || a == Left || a == Bottom))
                    yield return a;
            }
        }

        /// <summary>Works out the ranges and the plot area left inside r after the labels' room.</summary>
        internal Rectangle Layout(Graphics3D c, Rectangle r)
        {
            Chart chart = Left.Chart;
            foreach (Axis a in new[] { Left, Right, Top, Bottom })
            {
                a.AdjustRange();
                a.SetPositions(a.Horizontal ? r.Left : r.Top, a.Horizontal ? r.Right : r.Bottom);
            }
            int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            foreach (Axis a in Shown(chart))
            {
                int space = a.LabelSpace(c);
                if (a == Left) left += space;
                else if (a == Right) right -= space;
                else if (a == Top) top += space;
                else bottom -= space;
            }
            Rectangle plot = Rectangle.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));
            foreach (Axis a in new[] { Left, Right, Top, Bottom })
                a.SetPositions(a.Horizontal ? plot.Left : plot.Top, a.Horizontal ? plot.Right : plot.Bottom);
            return plot;
        }

        internal void Draw(Graphics3D c, Rectangle plot)
        {
            foreach (Axis a in Shown(Left.Chart))
                a.Draw(c, plot);
        }
    }
}
