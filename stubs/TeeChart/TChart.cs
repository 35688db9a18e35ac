// Stand-in for Steema TeeChart (no registry serves it): TChart, the Windows Forms chart control. It
// shows one Chart: paints it on each Paint, hands mouse events to the chart's tools (a cursor being
// dragged) and raises ClickSeries for a click on a series' point. Export and Bitmap give the chart
// as a picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public class TChart : Control
    {
        public delegate void SeriesEventHandler(object sender, Series s, int valueIndex, MouseEventArgs e);

        public TChart()
        {
            Chart = new Chart { Parent = this };
            Chart.ChartBounds = ClientRectangle;
            Export = new Steema.TeeChart.Export.Exports(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Chart Chart { get; private set; }
        public Steema.TeeChart.Export.Exports Export { get; private set; }

        public Axes Axes { get { return Chart.Axes; } }
        public SeriesCollection Series { get { return Chart.Series; } }
        public ToolsCollection Tools { get { return Chart.Tools; } }
        public Legend Legend { get { return Chart.Legend; } }
        public Title Header { get { return Chart.Header; } }
        public Title SubHeader { get { return Chart.SubHeader; } }
        public Title Footer { get { return Chart.Footer; } }
        public Title SubFooter { get { return Chart.SubFooter; } }
        public TeePanel Panel { get { return Chart.Panel; } }
        public Walls Walls { get { return Chart.Walls; } }
        public Aspect Aspect { get { return Chart.Aspect; } }
        public Zoom Zoom { get { return Chart.Zoom; } }
        public Scroll Panning { get { return Chart.Panning; } }

        public Series this[int index]
        {
            get { return Chart.Series[index]; }
        }

        /// <summary>The chart painted into a new bitmap of the control's size.</summary>
        public Bitmap Bitmap
        {
            get { return Chart.Bitmap(Width, Height); }
        }

        public event PaintChartEventHandler AfterDraw
        {
            add { Chart.AfterDraw += value; }
            remove { Chart.AfterDraw -= value; }
        }

        public event GetAxisLabelEventHandler GetAxisLabel
        {
            add { Chart.GetAxisLabel += value; }
            remove { Chart.GetAxisLabel -= value; }
        }

        public event SeriesEventHandler ClickSeries;

        protected override void OnResize(EventArgs e)
        {
            Chart.ChartBounds = ClientRectangle;
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Chart.Draw(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!ToolsMouse(MouseEventKind.Down, e) && ClickSeries != null)
            {
                for (int i = Series.Count - 1; i >= 0; i--)
                {
                    Series s = Series[i];
                    int index = s.Active ? s.Clicked(e.X, e.Y) : -1;
                    if (index >= 0)
                    {
                        ClickSeries(this, s, index, e);
                        break;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            ToolsMouse(MouseEventKind.Move, e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ToolsMouse(MouseEventKind.Up, e);
            base.OnMouseUp(e);
        }

        private bool ToolsMouse(MouseEventKind kind, MouseEventArgs e)
        {
            bool taken = false;
            foreach (Tool t in Tools)
                if (t.Active)
                    taken |= t.Mouse(kind, e);
            return taken;
        }
    }

    /// <summary>A bar series whose bars are SizeValues wide, in units of the bottom axis.</summary>
    public class BarSize : Bar
    {
        public BarSize() : this(null) { }

        public BarSize(Chart c) : base(c)
        {
            SizeValues = new ValueList(this);
        }

        public ValueList SizeValues { get; private set; }

        protected override void AddedPoint()
        {
            SizeValues.Items.Add(1);
        }

        protected override System.Collections.Generic.IEnumerable<ValueList> Lists()
        {
            yield return XValues;
            yield return YValues;
            yield return SizeValues;
        }

        protected override double BarWidth(int index)
        {
            Axis a = GetHorizAxis;
            return Math.Abs(a.CalcPos(XValues[index] + SizeValues[index]) - a.CalcPos(XValues[index])) * BarWidthPercent / 100.0;
        }
    }
}

namespace Steema.TeeChart.Export
{
    /// <summary>The chart as a picture of Width by Height pixels, written as a BMP file.</summary>
    public class ImageExportFormat
    {
        private readonly TChart chart;

        public ImageExportFormat(TChart c)
        {
            chart = c;
        }

        public int Width { get; set; }
        public int Height { get; set; }

        public void Save(Stream stream)
        {
            using (Bitmap b = chart.Chart.Bitmap(Width > 0 ? Width : chart.Width, Height > 0 ? Height : chart.Height))
                b.Save(stream, ImageFormat.Bmp);
        }

        public void Save(string fileName)
        {
            using (FileStream f = File.Create(fileName))
                Save(f);
        }
    }

    public class ImageExport
    {
        public ImageExport(TChart c)
        {
            Bitmap = new ImageExportFormat(c);
        }

        public ImageExportFormat Bitmap { get; private set; }
    }

    public class Exports
    {
        public Exports(TChart c)
        {
            Image = new ImageExport(c);
        }

        public ImageExport Image { get; private set; }
    }
}
