// Stand-in for Steema TeeChart (no registry serves it): the chart itself. It keeps the series, axes,
// tools and the framing parts that the code sets, and paints a frame plainly through its canvas:
// background, header, legend text, grid, axes with their labels, the series and the tools.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public enum PanelMarginUnits { Percent, Pixels }

    public enum ScrollModes { None, Horizontal, Vertical, Both }

    public enum LegendStyles { Auto, Series, Values, LastValues, Palette }

    public enum LegendTextStyles { Plain, LeftValue, RightValue, LeftPercent, RightPercent, XValue, Value, Percent, XAndValue, XAndPercent }

    public enum LegendAlignments { Left, Right, Top, Bottom }

    public delegate void PaintChartEventHandler(object sender, Graphics3D g);

    public static class Utils
    {
        public static void SwapInteger(ref int a, ref int b)
        {
            int t = a;
            a = b;
            b = t;
        }

        public static int Round(double value)
        {
            return (int)Math.Round(value);
        }

        /// <summary>Sine and cosine of an angle in radians.</summary>
        public static void SinCos(double angle, out double sin, out double cos)
        {
            sin = Math.Sin(angle);
            cos = Math.Cos(angle);
        }

        public static Rectangle FromLTRB(int left, int top, int right, int bottom)
        {
            return Rectangle.FromLTRB(left, top, right, bottom);
        }
    }

    public class Aspect
    {
        /// <summary>
        /// None of these view settings is used when painting in this stub: the chart is always
        /// painted flat, whereas TeeChart draws it in 3D when View3D is set.
        /// </summary>
        public bool View3D { get; set; } = true;
        public bool Orthogonal { get; set; } = true;
        public int Zoom { get; set; } = 100;
        public int Perspective { get; set; } = 15;
        public int Rotation { get; set; } = 345;
        public int Elevation { get; set; } = 345;
        public int Tilt { get; set; }
        public int HorizOffset { get; set; }
        public int VertOffset { get; set; }
        public double ZOffset { get; set; }
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.HighSpeed;
        public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
    }

    /// <summary>
    /// Walls are never painted in this stub, unlike TeeChart, which draws them around a 3D chart.
    /// </summary>
    public class Wall : Steema.TeeChart.Drawing.Shape
    {
        public Wall(Chart c) : base(c) { }
    }

    public class Walls
    {
        public Walls(Chart c)
        {
            Back = new Wall(c);
            Bottom = new Wall(c);
            Left = new Wall(c);
            Right = new Wall(c);
        }

        public Wall Back { get; private set; }
        public Wall Bottom { get; private set; }
        public Wall Left { get; private set; }
        public Wall Right { get; private set; }
    }

    public class TeePanel : Steema.TeeChart.Drawing.Shape
    {
        public TeePanel(Chart c) : base(c)
        {
            MarginLeft = MarginTop = MarginRight = MarginBottom = 3;
        }

        public double MarginLeft { get; set; }
        public double MarginTop { get; set; }
        public double MarginRight { get; set; }
        public double MarginBottom { get; set; }
        public PanelMarginUnits MarginUnits { get; set; }
    }

    public class Title : TextShape
    {
        public Title(Chart c) : base(c) { }
    }

    public class LegendSymbol
    {
        public ChartPen Pen { get; } = new ChartPen();
        public bool DefaultPen { get; set; } = true;
        public int Width { get; set; } = 20;
        public Shadow Shadow { get; } = new Shadow();
    }

    public class Legend : TextShape
    {
        public Legend(Chart c) : base(c)
        {
            Title = new Title(c) { Visible = false };
        }

        /// <summary>
        /// The legend's title is never painted in this stub, even when made visible, unlike
        /// TeeChart.
        /// </summary>
        public Title Title { get; private set; }
        public LegendSymbol Symbol { get; } = new LegendSymbol();
        /// <summary>
        /// LegendStyle and TextStyle are ignored in this stub: the legend always lists one line per
        /// active series with its title, whereas TeeChart's Auto style lists the points when only
        /// one series is shown.
        /// </summary>
        public LegendStyles LegendStyle { get; set; }
        public LegendTextStyles TextStyle { get; set; }
        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;
        internal bool CustomPosition { get; set; }

        /// <summary>The legend's top, in percent of the room below the header.</summary>
        public int TopLeftPos { get; set; }

        /// <summary>The first item shown; a LegendScrollBar moves it.</summary>
        internal int FirstValue { get; set; }

        /// <summary>Where the items were last painted, how many there are and how many fit.</summary>
        internal Rectangle Bounds { get; set; }
        internal int ItemCount { get; set; }
        internal int FitCount { get; set; }

        /// <summary>Setting Left or Top places the legend there (CustomPosition).</summary>
        public int Left
        {
            get { return left; }
            set { left = value; CustomPosition = true; }
        }

        public int Top
        {
            get { return top; }
            set { top = value; CustomPosition = true; }
        }

        private int left;
        private int top;
    }

    public class Zoom
    {
        public bool Allow { get; set; } = true;
    }

    public class Scroll
    {
        public ScrollModes Allow { get; set; } = ScrollModes.Both;
    }

    public class Chart
    {
        private Rectangle bounds = new Rectangle(0, 0, 400, 250);
        private Graphics3D canvas;
        private bool autoRepaint = true;

        public Chart()
        {
            Aspect = new Aspect();
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection(this);
            Legend = new Legend(this);
            Header = new Title(this) { Lines = new[] { "TeeChart" } };
            SubHeader = new Title(this) { Visible = false };
            Footer = new Title(this) { Visible = false };
            SubFooter = new Title(this) { Visible = false };
            Panel = new TeePanel(this);
            Walls = new Walls(this);
            Zoom = new Zoom();
            Panning = new Scroll();
            Panel.Brush.Color = Color.White;
        }

        /// <summary>The control that shows this chart, if any; it repaints when the chart changes.</summary>
        internal TChart Parent { get; set; }

        public Aspect Aspect { get; private set; }
        public Axes Axes { get; private set; }
        public SeriesCollection Series { get; private set; }
        public ToolsCollection Tools { get; private set; }
        public Legend Legend { get; private set; }
        public Title Header { get; private set; }
        public Title SubHeader { get; private set; }
        /// <summary>
        /// SubHeader, Footer and SubFooter are never painted in this stub, even when made visible,
        /// unlike TeeChart, which draws each visible title.
        /// </summary>
        public Title Footer { get; private set; }
        public Title SubFooter { get; private set; }
        public TeePanel Panel { get; private set; }
        public Walls Walls { get; private set; }
        public Zoom Zoom { get; private set; }
        public Scroll Panning { get; private set; }

        /// <summary>The area the whole chart was last laid out in.</summary>
        public Rectangle ChartBounds
        {
            get { return bounds; }
            internal set { bounds = value; }
        }

        /// <summary>The plot area inside the axes, as last painted.</summary>
        internal Rectangle ChartRect { get; private set; }

        public int Width
        {
            get { return bounds.Width; }
        }

        public int Height
        {
            get { return bounds.Height; }
        }

        public Graphics3D Graphics3D
        {
            get { return canvas ?? (canvas = new Graphics3DGdiPlus(this)); }
            set { canvas = value; }
        }

        public bool AutoRepaint
        {
            get { return autoRepaint; }
            set { autoRepaint = value; if (value) Invalidate(); }
        }

        public Series this[int index]
        {
            get { return Series[index]; }
        }

        public event PaintChartEventHandler AfterDraw;
        public event GetAxisLabelEventHandler GetAxisLabel;

        internal void OnGetAxisLabel(Axis a, GetAxisLabelEventArgs e)
        {
            if (GetAxisLabel != null)
                GetAxisLabel(a, e);
        }

        public void Invalidate()
        {
            if (autoRepaint && Parent != null)
                Parent.Invalidate();
        }

        /// <summary>Paints the whole chart into r of g through the canvas.</summary>
        public void Draw(Graphics g, Rectangle r)
        {
            bounds = r;
            Graphics3D c = Graphics3D;
            c.BackColor = Panel.Brush.Color;
            c.InitWindow(g, Aspect, r, 0);
            c.Projection(0, r);
            c.Brush = new ChartBrush { Color = Panel.Brush.Color, Visible = true };
            c.EraseBackground(r.Left, r.Top, r.Right, r.Bottom);

            Rectangle inner = Margins(r);
            if (Header.Visible && Header.Text.Length > 0)
                inner = DrawTitle(c, Header, inner);
            if (Legend.Visible)
                inner = DrawLegend(c, inner);
            ChartRect = Axes.Layout(c, inner);
            Axes.Draw(c, ChartRect);

            c.ClipRectangle(ChartRect);
            foreach (Series s in Series)
                if (s.Active)
                    s.Draw(c);
            c.UnClip();
            foreach (Tool t in Tools)
                if (t.Active)
                    t.Draw(c);

            if (AfterDraw != null)
                AfterDraw(Parent != null ? (object)Parent : this, c);
            c.ShowImage(g);
        }

        /// <summary>The chart painted into a new bitmap of the given size.</summary>
        internal Bitmap Bitmap(int width, int height)
        {
            Bitmap b = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(b))
                Draw(g, new Rectangle(0, 0, b.Width, b.Height));
            return b;
        }

        private Rectangle Margins(Rectangle r)
        {
            double f = Panel.MarginUnits == PanelMarginUnits.Percent ? 0.01 : 1;
            int left = (int)(Panel.MarginLeft * f * (f < 1 ? r.Width : 1));
            int right = (int)(Panel.MarginRight * f * (f < 1 ? r.Width : 1));
            int top = (int)(Panel.MarginTop * f * (f < 1 ? r.Height : 1));
            int bottom = (int)(Panel.MarginBottom * f * (f < 1 ? r.Height : 1));
            return Rectangle.FromLTRB(r.Left + left, r.Top + top, r.Right - right, r.Bottom - bottom);
        }

        private Rectangle DrawTitle(Graphics3D c, Title t, Rectangle r)
        {
            c.Font = t.Font;
            c.SetTextAlign(StringAlignment.Center);
            int h = (int)c.TextHeight("W");
            foreach (string line in t.Lines)
            {
                c.TextOut(r.Left + r.Width / 2, r.Top, line);
                r = Rectangle.FromLTRB(r.Left, r.Top + h, r.Right, r.Bottom);
            }
            return r;
        }

        /// <summary>One line per series shown in the legend: a colour swatch and the series' title.</summary>
        private Rectangle DrawLegend(Graphics3D c, Rectangle r)
        {
            List<Series> items = new List<Series>();
            foreach (Series s in Series)
                if (s.Active)
                    items.Add(s);
            if (items.Count == 0)
                return r;

            c.Font = Legend.Font;
            int h = (int)Math.Max(1, c.TextHeight("W"));
            int w = 0;
            foreach (Series s in items)
                w = Math.Max(w, (int)c.TextWidth(s.Title));
            int sym = Legend.Symbol.Width;
            int width = sym + w + 12;
            bool top = Legend.Alignment == LegendAlignments.Top || Legend.Alignment == LegendAlignments.Bottom;
            int x = Legend.CustomPosition ? r.Left + Legend.Left : top ? r.Left + 4 : r.Right - width;
            int y = Legend.CustomPosition ? r.Top + Legend.Top : r.Top + 4 + Legend.TopLeftPos * r.Height / 100;
            int fit = top ? items.Count : Math.Max(1, (r.Bottom - y) / h);
            int first = Math.Max(0, Math.Min(Legend.FirstValue, items.Count - fit));
            Legend.ItemCount = items.Count;
            Legend.FitCount = fit;
            Legend.Bounds = new Rectangle(x, y, top ? width * items.Count : width, top ? h : h * Math.Min(fit, items.Count));

            foreach (Series s in items.GetRange(first, Math.Min(fit, items.Count - first)))
            {
                c.Brush = new ChartBrush { Color = s.Color, Visible = true };
                c.Pen = new ChartPen { Visible = false };
                c.Rectangle(new Rectangle(x + 2, y + h / 4, sym, h / 2));
                c.SetTextAlign(StringAlignment.Near);
                c.TextOut(x + sym + 6, y, s.Title);
                if (top)
                    x += width;
                else
                    y += h;
            }

            if (Legend.CustomPosition)
                return r;
            if (top)
                return Rectangle.FromLTRB(r.Left, r.Top + h + 8, r.Right, r.Bottom);
            return Rectangle.FromLTRB(r.Left, r.Top, r.Right - width - 4, r.Bottom);
        }
    }
}
