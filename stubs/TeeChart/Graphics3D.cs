// Stand-in for Steema TeeChart (no registry serves it): the chart's canvas. Graphics3D keeps the
// drawing state (pen, brush, font, aspect) and offers the drawing members as virtual ones; a chart
// paints a frame as InitWindow, Projection, the drawing calls, ShowImage. Graphics3DGdiPlus paints
// them plainly with GDI+; another canvas (an OpenGL one) overrides them all. The 3D solids do
// nothing on the plain canvas: the charts here are 2D.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    public abstract class Graphics3D
    {
        protected internal Aspect aspect;
        protected internal ChartFont ifont = new ChartFont();
        protected int gradientZ;

        protected Graphics3D(Chart c)
        {
            Chart = c;
            aspect = c != null ? c.Aspect : new Aspect();
        }

        public Chart Chart { get; private set; }
        public ChartPen Pen { get; set; } = new ChartPen();
        public ChartBrush Brush { get; set; } = new ChartBrush();
        public Color BackColor { get; set; } = Color.White;
        public BufferStyle BufferStyle { get; set; } = BufferStyle.DoubleBuffer;
        public bool IsOpenGL { get; set; }
        public int XCenter { get; set; }
        public int YCenter { get; set; }
        public Point3D RotationCenter { get; set; }

        /// <summary>The canvas' own font: setting it copies the given one, so drawing code may change it freely.</summary>
        public ChartFont Font
        {
            get { return ifont; }
            set
            {
                ifont.Name = value.Name;
                ifont.SizeFloat = value.SizeFloat;
                ifont.Bold = value.Bold;
                ifont.Italic = value.Italic;
                ifont.Strikeout = value.Strikeout;
                ifont.Color = value.Color;
            }
        }

        public virtual bool SupportsFullRotation
        {
            get { return false; }
        }

        protected virtual bool GetSupports3DText()
        {
            return false;
        }

        public void Invalidate()
        {
            if (Chart != null)
                Chart.Invalidate();
        }

        /// <summary>Frees what a frame held; called by ShowImage.</summary>
        protected internal virtual void DisposeObj()
        {
        }

        // Frame
        protected internal virtual void InitWindow(Graphics graphics, Aspect a, Rectangle r, int maxDepth)
        {
            aspect = a;
        }

        public virtual void Projection(int maxDepth, Rectangle r) { }
        public virtual void ShowImage(Graphics g) { DisposeObj(); }
        public virtual void EnableRotation() { }
        public virtual void DisableRotation() { }
        public virtual void Elevate(int angle) { }
        public virtual void Rotate(int angle) { }
        public virtual void Translate(int x, int y, int z) { }
        public virtual void PushMatrix() { }
        public virtual void PopMatrix() { }
        public virtual void Calc3DPos(ref Point p, int x, int y, int z) { p.X = x; p.Y = y; }

        // Text
        public virtual void SetTextAlign(StringAlignment a) { }
        public virtual void TextOut(int x, int y, string text) { }
        public virtual void TextOut(int x, int y, int z, string text) { TextOut(x, y, text); }
        /// <summary>
        /// Both RotateLabel overloads ignore rotDegree in this stub and write the text level,
        /// unlike TeeChart, which turns the text by that angle.
        /// </summary>
        public virtual void RotateLabel(int x, int y, string text, double rotDegree) { TextOut(x, y, text); }
        public virtual void RotateLabel(int x, int y, int z, string text, double rotDegree) { RotateLabel(x, y, text, rotDegree); }
        protected virtual void DoDrawString(int x, int y, string text, ChartBrush aBrush) { TextOut(x, y, text); }
        public virtual SizeF MeasureString(ChartFont f, string text) { return SizeF.Empty; }
        public virtual float TextWidth(string text) { return MeasureString(Font, text).Width; }
        public virtual float TextHeight(string text) { return MeasureString(Font, text).Height; }
        public virtual float TextHeight(ChartFont f, string text) { return MeasureString(f, text).Height; }

        // Lines
        public virtual void MoveTo(int x, int y) { }
        public virtual void MoveTo(int x, int y, int z) { MoveTo(x, y); }
        public virtual void MoveTo(Point3D p) { MoveTo(p.X, p.Y, p.Z); }
        public virtual void MoveTo(Point p, int z) { MoveTo(p.X, p.Y, z); }
        public virtual void LineTo(int x, int y) { }
        public virtual void LineTo(int x, int y, int z) { LineTo(x, y); }
        public virtual void LineTo(Point3D p) { LineTo(p.X, p.Y, p.Z); }
        public virtual void Line(int x0, int y0, int x1, int y1) { MoveTo(x0, y0); LineTo(x1, y1); }
        public virtual void Line(double x0, double y0, double x1, double y1) { Line(Utils.Round(x0), Utils.Round(y0), Utils.Round(x1), Utils.Round(y1)); }
        public virtual void Line(int x0, int y0, int x1, int y1, int z) { Line(x0, y0, x1, y1); }
        public virtual void Line(int x0, int y0, int z0, int x1, int y1, int z1) { Line(x0, y0, x1, y1); }
        protected virtual void Line(ChartPen p, Point a, Point b) { Line(a.X, a.Y, b.X, b.Y); }
        public virtual void HorizontalLine(int left, int right, int y) { Line(left, y, right, y); }
        public virtual void HorizontalLine(int left, int right, int y, int z) { HorizontalLine(left, right, y); }
        public virtual void VerticalLine(int x, int top, int bottom) { Line(x, top, x, bottom); }
        public virtual void VerticalLine(int x, int top, int bottom, int z) { VerticalLine(x, top, bottom); }
        public virtual void ZLine(int x, int y, int z0, int z1) { }
        /// <summary>
        /// Polylines, arcs, beziers, paths and pixels draw nothing here, and Graphics3DGdiPlus does
        /// not override them, unlike TeeChart's GDI+ canvas, which paints them.
        /// </summary>
        public virtual void Polyline(params Point[] p) { }
        public virtual void Polyline(int z, params Point[] p) { Polyline(p); }
        public virtual void Arrow(bool filled, Point fromPoint, Point toPoint, int headWidth, int headHeight, int z) { Line(fromPoint.X, fromPoint.Y, toPoint.X, toPoint.Y); }
        public virtual void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) { }
        public virtual void Arc(int x1, int y1, int x2, int y2, float startAngle, float sweepAngle) { }
        public virtual void DrawBeziers(params Point[] p) { }
        public virtual void DrawPath(Pen pen, GraphicsPath path) { }
        public virtual void Pixel(int x, int y, int z, Color color) { }

        // Areas
        public virtual void Rectangle(Rectangle r) { }
        public virtual void Rectangle(Rectangle r, int z) { Rectangle(r); }
        public virtual void RectangleY(int left, int top, int right, int z0, int z1) { }
        public virtual void RectangleZ(int left, int top, int bottom, int z0, int z1) { }
        public virtual void FillRectangle(Brush brush, int x, int y, int width, int height) { }
        public virtual void FillRegion(Brush brush, Region region) { }
        public virtual void EraseBackground(int left, int top, int right, int bottom) { }
        /// <summary>
        /// Polygons, triangles, pies and images draw nothing here, and Graphics3DGdiPlus does not
        /// override them, unlike TeeChart's GDI+ canvas, which paints them.
        /// </summary>
        public virtual void Polygon(params Point[] p) { }
        public virtual void Polygon(int z, params Point[] p) { Polygon(p); }
        public virtual void Polygon(params PointDouble[] p) { }
        public virtual void Polygon(params Point3D[] p) { }
        public virtual void Triangle(Point p0, Point p1, Point p2, int z) { Polygon(z, p0, p1, p2); }
        public virtual void Triangle(Triangle3D p) { }
        public virtual void Ellipse(int x1, int y1, int x2, int y2) { }
        public virtual void Ellipse(int x1, int y1, int x2, int y2, int z) { Ellipse(x1, y1, x2, y2); }
        public virtual void EllipseEnh(int x1, int y1, int x2, int y2, int z) { Ellipse(x1, y1, x2, y2, z); }
        protected virtual void TransparentEllipse(int x1, int y1, int x2, int y2) { }
        public virtual void Pie(int x1, int y1, int x2, int y2, double startAngle, double endAngle) { }
        public virtual void Draw(int x, int y, Image image) { }
        public virtual void Draw(Rectangle destRect, Rectangle srcRect, Image image, bool transparent) { }
        public virtual void PrepareDrawImage() { }
        public virtual void StartBlending(double transparency) { }
        public virtual void EndBlending() { }

        // Clipping
        public virtual void ClipRectangle(Rectangle r) { }
        /// <summary>
        /// ClipEllipse, ClipPolygon and SetClipRegion clip nothing on either canvas of this stub,
        /// unlike TeeChart; only ClipRectangle and UnClip act on Graphics3DGdiPlus.
        /// </summary>
        public virtual void ClipEllipse(Rectangle r) { }
        public virtual void ClipPolygon(params Point[] p) { }
        public virtual void SetClipRegion(Region region) { }
        public virtual void SetClipRegion(Region region, bool intersect) { SetClipRegion(region); }
        public virtual void ClearClipRegions() { UnClip(); }
        public virtual void UnClip() { }

        // 3D solids
        public virtual void Cube(int left, int top, int right, int bottom, int z0, int z1, bool darkSides) { }
        public virtual void Plane(Point p1, Point p2, Point p3, Point p4, int z) { }
        public virtual void Plane(Point p1, Point p2, int z0, int z1) { }
        public virtual void Sphere(int x, int y, int z, double radius) { }
        public virtual void SphereEnh(int x1, int y1, int x2, int y2, int z) { }
        protected virtual void InternalCylinder(bool vertical, Rectangle r, int z0, int z1, bool dark3D, int conePercent) { }
        public virtual void Pyramid(bool vertical, int left, int top, int right, int bottom, int z0, int z1, bool darkSides) { }
        public virtual void PyramidTrunc(Rectangle r, int startZ, int endZ, int truncX, int truncZ) { }
        public virtual void Pie(int xCenter, int yCenter, int xOffset, int yOffset, int xRadius, int yRadius, int z0, int z1,
            double startAngle, double endAngle, bool darkSides, bool drawSides, int donutPercent, int bevelPercent, EdgeStyles edgeStyle) { }
        public virtual void Surface3D(SurfaceStyle style, bool sameBrush, int numXValues, int numZValues, Steema.TeeChart.Styles.Surface surface) { }
    }

    /// <summary>The plain canvas: draws each call straight onto the frame's GDI+ Graphics.</summary>
    public class Graphics3DGdiPlus : Graphics3D
    {
        private Graphics g;
        private Point pos;
        private StringAlignment align = StringAlignment.Near;

        public Graphics3DGdiPlus(Chart c) : base(c) { }

        protected internal override void InitWindow(Graphics graphics, Aspect a, Rectangle r, int maxDepth)
        {
            base.InitWindow(graphics, a, r, maxDepth);
            g = graphics;
            g.SmoothingMode = a.SmoothingMode;
            g.TextRenderingHint = a.TextRenderingHint;
        }

        protected internal override void DisposeObj()
        {
            g = null;
        }

        public override void SetTextAlign(StringAlignment a)
        {
            align = a;
        }

        public override void TextOut(int x, int y, string text)
        {
            Font f = Font.DrawingFont;
            using (Brush b = new SolidBrush(Font.Color))
            {
                float w = g.MeasureString(text ?? "", f).Width;
                float left = align == StringAlignment.Far ? x - w : align == StringAlignment.Center ? x - w / 2 : x;
                g.DrawString(text ?? "", f, b, left, y);
            }
        }

        public override SizeF MeasureString(ChartFont f, string text)
        {
            Font font = f.DrawingFont;
            return g != null ? g.MeasureString(text ?? "", font) : System.Windows.Forms.TextRenderer.MeasureText(text ?? "", font);
        }

        public override void MoveTo(int x, int y)
        {
            pos = new Point(x, y);
        }

        public override void LineTo(int x, int y)
        {
            if (Pen.Visible)
                using (Pen p = Pen.DrawingPen)
                    g.DrawLine(p, pos.X, pos.Y, x, y);
            pos = new Point(x, y);
        }

        public override void Rectangle(Rectangle r)
        {
            if (Brush.Visible)
                FillRectangle(null, r.X, r.Y, r.Width, r.Height);
            if (Pen.Visible)
                using (Pen p = Pen.DrawingPen)
                    g.DrawRectangle(p, r);
        }

        public override void FillRectangle(Brush brush, int x, int y, int width, int height)
        {
            using (Brush b = Brush.DrawingBrush)
                g.FillRectangle(brush ?? b, x, y, width, height);
        }

        public override void Ellipse(int x1, int y1, int x2, int y2)
        {
            if (Brush.Visible)
                using (Brush b = Brush.DrawingBrush)
                    g.FillEllipse(b, x1, y1, x2 - x1, y2 - y1);
            if (Pen.Visible)
                using (Pen p = Pen.DrawingPen)
                    g.DrawEllipse(p, x1, y1, x2 - x1, y2 - y1);
        }

        public override void EraseBackground(int left, int top, int right, int bottom)
        {
            using (Brush b = new SolidBrush(BackColor))
                g.FillRectangle(b, left, top, right - left, bottom - top);
        }

        public override void ClipRectangle(Rectangle r)
        {
            g.SetClip(r);
        }

        public override void UnClip()
        {
            g.ResetClip();
        }
    }
}
