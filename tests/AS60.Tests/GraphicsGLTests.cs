/*
 * Draws TeeChart charts through the GraphicsGL canvas into PNG files and checks them by reading
 * pixels back. One test finds the pixels of a blue line of six rising levels. The other hides the
 * pen, fills a red rectangle and a lime pie slice from an AfterDraw handler, and compares single
 * pixels exactly. In both tests GraphicsGL replaces Graphics3D after the chart is configured and
 * before its Bitmap is saved.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Steema.TeeChart;
using Steema.TeeChart.Drawing.GL;
using Steema.TeeChart.Styles;
using Xunit;

namespace AS60.Tests
{
    /// <summary>002's OpenGL canvas: the README's example, a chart drawn through GraphicsGL into a PNG.</summary>
    public class GraphicsGLTests
    {
        [Fact]
        public void ChartDrawnThroughGraphicsGLShowsItsSeriesAcrossThePlot()
        {
            // A GUID in the name keeps repeated or parallel runs from sharing a file, and the
            // finally block removes the file even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "graphicsgl-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                // The README's example.
                var chart = new TChart { Width = 400, Height = 300 };
                chart.Aspect.View3D = false;
                chart.Legend.Visible = false;
                var line = new Line(chart.Chart) { Color = Color.Blue };
                foreach (double level in new[] { 40.0, 55, 48, 62, 58, 70 })
                    line.Add(line.Count, level);
                chart.Chart.Graphics3D = new GraphicsGL(chart.Chart);
                chart.Bitmap.Save(file, ImageFormat.Png);

                // The line's pixels run from the plot's left edge (lowest level) to its right edge (highest).
                int left = int.MaxValue, right = -1, leftY = 0, rightY = 0;
                // The Bitmap stays in a using block because it holds the file open until it is
                // disposed, and the File.Delete in finally would fail on a file still in use.
                using (var png = new Bitmap(file))
                    for (int x = 0; x < png.Width; x++)
                        for (int y = 0; y < png.Height; y++)
                        {
                            Color c = png.GetPixel(x, y);
                            // Only pixels close to pure blue count as part of the line.
                            if (c.B > 200 && c.R < 60 && c.G < 60)
                            {
                                if (x < left) { left = x; leftY = y; }
                                // x is the outer loop and y the inner one. So left keeps the
                                // topmost blue pixel of the first blue column, while >= lets right
                                // end on the lowest blue pixel of the last blue column.
                                if (x >= right) { right = x; rightY = y; }
                            }
                        }
                Assert.True(left < 100, "the line starts at x " + left);
                Assert.True(right > 300, "the line ends at x " + right);
                Assert.True(leftY > rightY + 150, "the line rises from y " + leftY + " to y " + rightY);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GraphicsGLFillsARectangleAndAPieSliceFromItsCentre()
        {
            string file = Path.Combine(Path.GetTempPath(), "graphicsgl-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                var chart = new TChart { Width = 400, Height = 300 };
                chart.Aspect.View3D = false;
                chart.Legend.Visible = false;
                chart.AfterDraw += (sender, g) =>
                {
                    g.Pen.Visible = false;
                    g.Brush.Color = Color.Red;
                    // The rectangle spans x 50 to 110 and y 50 to 90, so (80, 70) lies inside it.
                    // Pie's bounding box, 200..300 by 100..200, puts its centre at (250, 150).
                    g.Rectangle(new Rectangle(50, 50, 60, 40), 0);
                    g.Brush.Color = Color.Lime;
                    g.Pie(200, 100, 300, 200, 0, 90);
                };
                chart.Chart.Graphics3D = new GraphicsGL(chart.Chart);
                chart.Bitmap.Save(file, ImageFormat.Png);

                // The rectangle is filled, and the quarter slice reaches in to the centre (250, 150).
                using (var png = new Bitmap(file))
                {
                    Assert.Equal(Color.Red.ToArgb(), png.GetPixel(80, 70).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), png.GetPixel(262, 150).ToArgb());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
