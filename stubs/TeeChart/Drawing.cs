// Stand-in for Steema TeeChart (no registry serves it): pens, brushes, fonts and framed text shapes
// that the chart's parts keep and its canvas paints with. Called members only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    public enum BevelStyles { None, Lowered, Raised }

    public enum EdgeStyles { None, Curved, Flat }

    public enum SurfaceStyle { Points, Mesh, Wire, Solid }

    public enum ThreeDPlane { XY, XZ, YZ }

    public enum BufferStyle { None, DoubleBuffer, OptimizedBuffer, Aggregators }

    public struct Point3D
    {
        public int X;
        public int Y;
        public int Z;
    }

    public struct PointDouble
    {
        public double X;
        public double Y;
    }

    public struct Triangle3D
    {
        public Point3D p0;
        public Point3D p1;
        public Point3D p2;
    }

    public class ChartPen
    {
        public ChartPen() : this(Color.Black) { }

        public ChartPen(Color color)
        {
            Color = color;
            Width = 1;
            Visible = true;
            Style = DashStyle.Solid;
        }

        public Color Color { get; set; }
        public int Width { get; set; }
        public DashStyle Style { get; set; }
        public bool Visible { get; set; }

        internal Pen DrawingPen
        {
            get { return new Pen(Color, Width) { DashStyle = Style }; }
        }
    }

    public class Gradient
    {
        public Color StartColor { get; set; } = Color.White;
        public Color EndColor { get; set; } = Color.Yellow;
        public Color MiddleColor { get; set; } = Color.Empty;
        public bool UseMiddle { get; set; }
        public bool Visible { get; set; }
        public LinearGradientMode Direction { get; set; } = LinearGradientMode.Vertical;
        public float SigmaFocus { get; set; }
        public float SigmaScale { get; set; }
    }

    public class ChartBrush
    {
        public ChartBrush() : this(null) { }

        public ChartBrush(Chart c) : this(c, true) { }

        public ChartBrush(Chart c, bool visible)
        {
            Visible = visible;
        }

        public Color Color { get; set; } = Color.White;
        public bool Visible { get; set; }
        public Image Image { get; set; }
        public Gradient Gradient { get; } = new Gradient();
        public int Transparency { get; set; }
        public bool Solid { get; set; } = true;

        public bool GradientVisible
        {
            get { return Gradient.Visible; }
        }

        /// <summary>
        /// Always a plain solid brush of Color in this stub, whatever Gradient, Image or
        /// Transparency hold, unlike TeeChart, which paints the visible gradient or the image
        /// instead.
        /// </summary>
        public Brush DrawingBrush
        {
            get { return new SolidBrush(Color); }
        }
    }

    public class Shadow
    {
        public bool Visible { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.DarkGray };
        public int Transparency { get; set; }

        public Color Color
        {
            get { return Brush.Color; }
            set { Brush.Color = value; }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
        }
    }

    public class ChartFont
    {
        private float size = 8;

        public ChartFont() { }

        public ChartFont(Chart c) { }

        public ChartFont(Chart c, Font f)
        {
            Name = f.Name;
            size = f.SizeInPoints;
            Bold = f.Bold;
            Italic = f.Italic;
            Strikeout = f.Strikeout;
        }

        public string Name { get; set; } = "Tahoma";
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.Black };
        public Shadow Shadow { get; } = new Shadow();

        public Color Color
        {
            get { return Brush.Color; }
            set { Brush.Color = value; }
        }

        public int Size
        {
            get { return (int)Math.Round(size); }
            set { size = value; }
        }

        public float SizeFloat
        {
            get { return size; }
            set { size = value; }
        }

        public FontStyle Style
        {
            get
            {
                FontStyle s = FontStyle.Regular;
                if (Bold) s |= FontStyle.Bold;
                if (Italic) s |= FontStyle.Italic;
                if (Strikeout) s |= FontStyle.Strikeout;
                return s;
            }
        }

        private Font drawingFont;

        /// <summary>A GDI+ font of this name, size (points) and style, made anew when one of them changes;
        /// a missing name falls back to the default family.</summary>
        public Font DrawingFont
        {
            get
            {
                float points = size > 0 ? size : 8;
                if (drawingFont == null || drawingFont.OriginalFontName != Name || drawingFont.SizeInPoints != points || drawingFont.Style != Style)
                    drawingFont = new Font(Name, points, Style);
                return drawingFont;
            }
        }
    }

    public class Bevel
    {
        public BevelStyles Outer { get; set; } = BevelStyles.Raised;
        public int Width { get; set; } = 1;
    }

    /// <summary>A framed area: brush, frame pen, shadow; Transparent leaves its background unpainted.</summary>
    public class Shape
    {
        public Shape() : this(null) { }

        public Shape(Chart c)
        {
            Chart = c;
        }

        public Chart Chart { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public Bevel Bevel { get; } = new Bevel();
        public bool Transparent { get; set; }
        public bool Visible { get; set; } = true;

        public Color Color
        {
            get { return Brush.Color; }
            set { Brush.Color = value; }
        }
    }

    /// <summary>A shape that holds text lines in a font.</summary>
    public class TextShape : Shape
    {
        public TextShape() : this(null) { }

        public TextShape(Chart c) : base(c) { }

        public ChartFont Font { get; set; } = new ChartFont();
        public string[] Lines { get; set; } = new string[0];
        public bool AdjustFrame { get; set; } = true;

        public string Text
        {
            get { return string.Join(Environment.NewLine, Lines); }
            set { Lines = (value ?? "").Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None); }
        }
    }
}
