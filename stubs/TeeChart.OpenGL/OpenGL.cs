// Stand-in for the chart library's OpenGL bindings (no registry serves them): the rendering context.
// Create makes Mesa's offscreen context (OSMesa) of the given size and makes it current; the GL calls
// then draw into its RGBA buffer, which OpenGLBitmap hands back as a bitmap. The device context
// given to Create is not drawn into: everything is rendered offscreen.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Steema.TeeChart.Drawing.GL
{
    public class OpenGL : IDisposable
    {
        private const string OSMesa = "osmesa.dll";

        [DllImport(OSMesa)] private static extern IntPtr OSMesaCreateContextExt(uint format, int depthBits, int stencilBits, int accumBits, IntPtr shareList);
        [DllImport(OSMesa)] private static extern byte OSMesaMakeCurrent(IntPtr context, IntPtr buffer, uint type, int width, int height);
        [DllImport(OSMesa)] private static extern void OSMesaDestroyContext(IntPtr context);
        [DllImport("libdl.so.2")] private static extern IntPtr dlopen(string file, int mode);

        private static IntPtr nextHdc = new IntPtr(0x6C00);
        private IntPtr context;
        private IntPtr buffer;
        private int width;
        private int height;

        public OpenGL()
        {
            HDC = nextHdc;
            nextHdc += 1;
        }

        /// <summary>This context's own device context.</summary>
        public IntPtr HDC { get; private set; }

        /// <summary>(Re)creates the offscreen context, width by height pixels, and makes it current.</summary>
        public void Create(IntPtr hdc, int width, int height)
        {
            Dispose();
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // GLU's own GL calls must reach OSMesa's context, so its library goes global first.
                dlopen("libOSMesa.so.8", 0x102);
            }
            this.width = Math.Max(1, width);
            this.height = Math.Max(1, height);
            context = OSMesaCreateContextExt(CanvasGL.GL_RGBA, 24, 8, 0, IntPtr.Zero);
            if (context == IntPtr.Zero)
                throw new InvalidOperationException("OSMesa could not create a context");
            buffer = Marshal.AllocHGlobal(this.width * this.height * 4);
            if (OSMesaMakeCurrent(context, buffer, CanvasGL.GL_UNSIGNED_BYTE, this.width, this.height) == 0)
                throw new InvalidOperationException("OSMesa could not make its context current");
        }

        /// <summary>What GL has drawn so far, top row first.</summary>
        public Bitmap OpenGLBitmap
        {
            get
            {
                Imports.glFinish();
                Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = b.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte[] row = new byte[width * 4];
                for (int y = 0; y < height; y++)
                {
                    // GL's rows run bottom-up in RGBA; the bitmap's top-down in BGRA.
                    Marshal.Copy(buffer + (height - 1 - y) * width * 4, row, 0, row.Length);
                    for (int x = 0; x < row.Length; x += 4)
                    {
                        byte r = row[x];
                        row[x] = row[x + 2];
                        row[x + 2] = r;
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
                b.UnlockBits(data);
                return b;
            }
        }

        public void Dispose()
        {
            if (context != IntPtr.Zero)
                OSMesaDestroyContext(context);
            if (buffer != IntPtr.Zero)
                Marshal.FreeHGlobal(buffer);
            context = IntPtr.Zero;
            buffer = IntPtr.Zero;
        }
    }
}
