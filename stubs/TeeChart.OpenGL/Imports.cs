// Stand-in for the chart library's OpenGL bindings (no registry serves them). The GL and GLU entry
// points that the OpenGL canvas calls, bound to the Windows library names (opengl32.dll, glu32.dll),
// which TeeChart.OpenGL.dll.config maps to Debian's Mesa libraries under Mono. The Windows-only
// device-context and font calls (gdi32's SelectObject, DeleteObject, GetTextExtentPoint32 and
// wglUseFontOutlines) are a plain stand-in: a device context keeps its selected object, text is
// measured and outlined with a default GDI+ font.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;

namespace Steema.TeeChart.Drawing.GL
{
    public static class Imports
    {
        private const string Gl = "opengl32.dll";
        private const string Glu = "glu32.dll";

        public const int GL_FALSE = 0;
        public const int GL_TRUE = 1;
        public const int TA_LEFT = 0;
        public const int TA_RIGHT = 2;
        public const int TA_CENTER = 6;
        public const int DEFAULT_PITCH = 0;

        public const uint GL_POINTS = 0x0000;
        public const uint GL_LINES = 0x0001;
        public const uint GL_LINE_LOOP = 0x0002;
        public const uint GL_LINE_STRIP = 0x0003;
        public const uint GL_TRIANGLE_FAN = 0x0006;
        public const uint GL_QUADS = 0x0007;
        public const uint GL_QUAD_STRIP = 0x0008;
        public const uint GL_POLYGON = 0x0009;
        public const uint GL_LESS = 0x0201;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_ONE = 1;
        public const uint GL_FRONT = 0x0404;
        public const uint GL_FRONT_AND_BACK = 0x0408;
        public const uint GL_CCW = 0x0901;
        public const uint GL_POINT_SMOOTH_HINT = 0x0C51;
        public const uint GL_LINE_SMOOTH_HINT = 0x0C52;
        public const uint GL_POLYGON_SMOOTH_HINT = 0x0C53;
        public const uint GL_PERSPECTIVE_CORRECTION_HINT = 0x0C50;
        public const uint GL_LINE_STIPPLE = 0x0B24;
        public const uint GL_CULL_FACE = 0x0B44;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_LIGHT_MODEL_LOCAL_VIEWER = 0x0B51;
        public const uint GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const uint GL_LIGHT_MODEL_AMBIENT = 0x0B53;
        public const uint GL_COLOR_MATERIAL = 0x0B57;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_NORMALIZE = 0x0BA1;
        public const uint GL_VIEWPORT = 0x0BA2;
        public const uint GL_DITHER = 0x0BD0;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_UNPACK_ALIGNMENT = 0x0CF5;
        public const uint GL_AUTO_NORMAL = 0x0D80;
        public const uint GL_TEXTURE_2D = 0x0DE1;
        public const uint GL_TEXTURE_GEN_S = 0x0C60;
        public const uint GL_TEXTURE_GEN_T = 0x0C61;
        public const uint GL_AMBIENT = 0x1200;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_SPECULAR = 0x1202;
        public const uint GL_SPOT_DIRECTION = 0x1204;
        public const uint GL_SPOT_EXPONENT = 0x1205;
        public const uint GL_SPOT_CUTOFF = 0x1206;
        public const uint GL_COMPILE = 0x1300;
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_UNSIGNED_SHORT = 0x1403;
        public const uint GL_SHININESS = 0x1601;
        public const uint GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_POINT = 0x1B00;
        public const uint GL_LINE = 0x1B01;
        public const uint GL_FILL = 0x1B02;
        public const uint GL_MODULATE = 0x2100;
        public const uint GL_TEXTURE_ENV_MODE = 0x2200;
        public const uint GL_TEXTURE_ENV = 0x2300;
        public const uint GL_NEAREST = 0x2600;
        public const uint GL_TEXTURE_MAG_FILTER = 0x2800;
        public const uint GL_TEXTURE_MIN_FILTER = 0x2801;
        public const uint GL_TEXTURE_WRAP_S = 0x2802;
        public const uint GL_TEXTURE_WRAP_T = 0x2803;
        public const uint GL_POLYGON_OFFSET_FILL = 0x8037;
        public const uint GL_LIGHT0 = 0x4000;
        public const uint GL_LIGHT1 = 0x4001;
        public const uint GL_LIGHT2 = 0x4002;
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_ENABLE_BIT = 0x00002000;

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        // GL
        [DllImport(Gl)] public static extern void glBegin(uint mode);
        [DllImport(Gl)] public static extern void glEnd();
        [DllImport(Gl)] public static extern void glEnable(uint cap);
        [DllImport(Gl)] public static extern void glDisable(uint cap);
        [DllImport(Gl)] public static extern uint glGetError();
        [DllImport(Gl)] public static extern void glFinish();
        [DllImport(Gl)] public static extern void glGetIntegerv(uint pname, int[] data);
        [DllImport(Gl)] public static extern unsafe void glGetIntegerv(uint pname, int* data);
        [DllImport(Gl)] public static extern void glViewport(int x, int y, int width, int height);
        [DllImport(Gl)] public static extern void glMatrixMode(uint mode);
        [DllImport(Gl)] public static extern void glLoadIdentity();
        [DllImport(Gl)] public static extern void glPushMatrix();
        [DllImport(Gl)] public static extern void glPopMatrix();
        [DllImport(Gl)] public static extern void glPushAttrib(uint mask);
        [DllImport(Gl)] public static extern void glPopAttrib();
        [DllImport(Gl)] public static extern void glOrtho(double left, double right, double bottom, double top, double near, double far);
        [DllImport(Gl)] public static extern void glTranslated(double x, double y, double z);
        [DllImport(Gl)] public static extern void glTranslatef(float x, float y, float z);
        [DllImport(Gl)] public static extern void glRotated(double angle, double x, double y, double z);
        [DllImport(Gl)] public static extern void glRotatef(float angle, float x, float y, float z);
        [DllImport(Gl)] public static extern void glScaled(double x, double y, double z);
        [DllImport(Gl)] public static extern void glScalef(float x, float y, float z);
        [DllImport(Gl)] public static extern void glClear(uint mask);
        [DllImport(Gl)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(Gl)] public static extern void glColor3f(float red, float green, float blue);
        [DllImport(Gl)] public static extern void glColor4d(double red, double green, double blue, double alpha);
        [DllImport(Gl)] public static extern void glColor4i(int red, int green, int blue, int alpha);
        [DllImport(Gl)] public static extern void glColor4fv(float[] v);
        [DllImport(Gl)] public static extern void glColorMaterial(uint face, uint mode);
        [DllImport(Gl)] public static extern void glVertex2i(int x, int y);
        [DllImport(Gl)] public static extern void glVertex2f(float x, float y);
        [DllImport(Gl)] public static extern void glVertex3i(int x, int y, int z);
        [DllImport(Gl)] public static extern void glVertex3d(double x, double y, double z);
        [DllImport(Gl)] public static extern void glNormal3i(int x, int y, int z);
        [DllImport(Gl)] public static extern void glNormal3d(double x, double y, double z);
        [DllImport(Gl)] public static extern void glTexCoord2f(float s, float t);
        [DllImport(Gl)] public static extern void glTexCoord2d(double s, double t);
        [DllImport(Gl)] public static extern void glTexCoord3f(float s, float t, float r);
        [DllImport(Gl)] public static extern void glTexCoord3i(int s, int t, int r);
        [DllImport(Gl)] public static extern void glRasterPos2i(int x, int y);
        [DllImport(Gl)] public static extern void glRasterPos3d(double x, double y, double z);
        [DllImport(Gl)] public static extern void glBlendFunc(uint sfactor, uint dfactor);
        [DllImport(Gl)] public static extern void glDepthFunc(uint func);
        [DllImport(Gl)] public static extern void glDepthMask(byte flag);
        [DllImport(Gl)] public static extern void glHint(uint target, uint mode);
        [DllImport(Gl)] public static extern void glPolygonOffset(float factor, float units);
        [DllImport(Gl)] public static extern void glPolygonMode(uint face, uint mode);
        [DllImport(Gl)] public static extern void glShadeModel(uint mode);
        [DllImport(Gl)] public static extern void glCullFace(uint mode);
        [DllImport(Gl)] public static extern void glFrontFace(uint mode);
        [DllImport(Gl)] public static extern void glLineStipple(int factor, ushort pattern);
        [DllImport(Gl)] public static extern void glLineWidth(float width);
        [DllImport(Gl)] public static extern void glLightf(uint light, uint pname, float param);
        [DllImport(Gl)] public static extern void glLighti(uint light, uint pname, int param);
        [DllImport(Gl)] public static extern void glLightfv(uint light, uint pname, float[] param);
        [DllImport(Gl)] public static extern void glLightModelf(uint pname, float param);
        [DllImport(Gl)] public static extern void glLightModelfv(uint pname, float[] param);
        [DllImport(Gl)] public static extern void glMaterialf(uint face, uint pname, float param);
        [DllImport(Gl)] public static extern unsafe void glMaterialfv(uint face, uint pname, float* param);
        [DllImport(Gl)] public static extern void glGetMaterialiv(uint face, uint pname, int[] param);
        [DllImport(Gl)] public static extern uint glGenLists(int range);
        [DllImport(Gl)] public static extern void glNewList(uint list, uint mode);
        [DllImport(Gl)] public static extern void glEndList();
        [DllImport(Gl)] public static extern void glListBase(uint listBase);
        [DllImport(Gl, EntryPoint = "glCallLists")] private static extern void glCallListsBytes(int n, uint type, byte[] lists);
        [DllImport(Gl)] public static extern void glGenTextures(int n, uint[] textures);
        [DllImport(Gl)] public static extern void glDeleteTextures(int n, uint[] textures);
        [DllImport(Gl)] public static extern void glBindTexture(uint target, uint texture);
        [DllImport(Gl)] public static extern void glTexParameterf(uint target, uint pname, float param);
        [DllImport(Gl)] public static extern void glTexEnvi(uint target, uint pname, uint param);
        [DllImport(Gl)] public static extern void glPixelStorei(uint pname, int param);
        [DllImport(Gl)] public static extern void glTexImage2D(uint target, int level, int internalFormat, int width, int height, int border, uint format, uint type, byte[] pixels);

        /// <summary>Calls the display lists named by the characters of text, n of them, each one byte
        /// (GL_UNSIGNED_BYTE, the character's low byte) or two (GL_UNSIGNED_SHORT); past the text's
        /// end the names are 0.</summary>
        public static void glCallLists(int n, uint type, string text)
        {
            int size = type == GL_UNSIGNED_SHORT ? 2 : 1;
            byte[] lists = new byte[Math.Max(0, n) * size];
            for (int i = 0; i < n && i < (text ?? "").Length; i++)
            {
                lists[i * size] = (byte)text[i];
                if (size == 2)
                    lists[i * size + 1] = (byte)(text[i] >> 8);
            }
            glCallListsBytes(n, type, lists);
        }

        // GLU
        [DllImport(Glu)] public static extern IntPtr gluNewQuadric();
        [DllImport(Glu)] public static extern void gluQuadricTexture(IntPtr quad, byte texture);
        [DllImport(Glu)] public static extern void gluQuadricNormals(IntPtr quad, uint normal);
        [DllImport(Glu)] public static extern void gluQuadricDrawStyle(IntPtr quad, uint draw);
        [DllImport(Glu)] public static extern void gluQuadricOrientation(IntPtr quad, uint orientation);
        [DllImport(Glu)] public static extern void gluSphere(IntPtr quad, double radius, int slices, int stacks);
        [DllImport(Glu)] public static extern void gluCylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks);
        [DllImport(Glu)] public static extern void gluDisk(IntPtr quad, double inner, double outer, int slices, int loops);
        [DllImport(Glu)] public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);
        [DllImport(Glu)] public static extern void gluPickMatrix(double x, double y, double width, double height, int[] viewport);

        // Device contexts: each keeps the object selected into it.
        private static readonly Dictionary<IntPtr, IntPtr> selected = new Dictionary<IntPtr, IntPtr>();

        /// <summary>
        /// Only records the handle for the context and returns the handle recorded before, which is
        /// IntPtr.Zero the first time. gdi32's SelectObject makes the object current in the device
        /// context and returns the previously selected one, at first the context's default object.
        /// </summary>
        public static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
        {
            IntPtr old;
            selected.TryGetValue(hdc, out old);
            selected[hdc] = obj;
            return old;
        }

        /// <summary>The objects here belong to their GDI+ owners, so there is nothing to free.</summary>
        public static bool DeleteObject(IntPtr obj)
        {
            // Frees nothing and reports success for any non-zero handle, where gdi32's
            // DeleteObject releases the GDI object.
            return obj != IntPtr.Zero;
        }

        private static readonly Font textFont = new Font(FontFamily.GenericSansSerif, 8);
        private static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));

        /// <summary>Width and height of the first count characters of text in the default font.</summary>
        public static bool GetTextExtentPoint32(IntPtr hdc, string text, int count, ref SIZE size)
        {
            // hdc, and whatever was selected into it, are ignored. The size always comes from the
            // fixed 8-point sans-serif font, and the height is that font's line height whatever
            // the text. gdi32 measures in the font selected into the context.
            string s = text.Substring(0, Math.Min(count, text.Length));
            SizeF f = measure.MeasureString(s, textFont, PointF.Empty, StringFormat.GenericTypographic);
            size.cx = (int)Math.Ceiling(f.Width);
            size.cy = (int)Math.Ceiling(textFont.GetHeight(measure));
            return true;
        }

        /// <summary>Builds one display list per character, first to first + count - 1, from listBase
        /// on: the character's outline in the default font as line loops, one em high, with its
        /// origin on the baseline, ending with a move by the character's advance. The format (lines
        /// or filled polygons) and the extrusion give line outlines here.</summary>
        public static bool wglUseFontOutlines(IntPtr hdc, int first, int count, int listBase, float deviation, float extrusion, int format, IntPtr glyphMetrics)
        {
            // hdc, deviation, extrusion, format and glyphMetrics are ignored, so glyphs are always
            // flat line loops in the default sans-serif family and no metrics are written back.
            // The real wglUseFontOutlines takes its glyphs from the context's selected font,
            // builds filled polygons when the format asks for them, gives them depth by the
            // extrusion, and fills the glyph metrics array when one is passed.
            const float em = 100f;
            FontFamily family = textFont.FontFamily;
            float ascent = em * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);
            using (Font font = new Font(family, em, FontStyle.Regular, GraphicsUnit.Pixel))
                for (int i = 0; i < count; i++)
                {
                    string c = ((char)(first + i)).ToString();
                    glNewList((uint)(listBase + i), GL_COMPILE);
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(c, family, (int)FontStyle.Regular, em, PointF.Empty, StringFormat.GenericTypographic);
                        path.Flatten();
                        PointF[] points = path.PointCount > 0 ? path.PathPoints : new PointF[0];
                        byte[] types = path.PointCount > 0 ? path.PathTypes : new byte[0];
                        for (int p = 0; p < points.Length; p++)
                        {
                            if ((types[p] & 0x07) == 0)
                                glBegin(GL_LINE_LOOP);
                            glVertex2f(points[p].X / em, (ascent - points[p].Y) / em);
                            if ((types[p] & 0x80) != 0 || p == points.Length - 1 || (types[p + 1] & 0x07) == 0)
                                glEnd();
                        }
                    }
                    float advance = measure.MeasureString(c, font, PointF.Empty, StringFormat.GenericTypographic).Width;
                    // GenericTypographic leaves trailing spaces out of the measurement, so a lone
                    // space would measure 0 wide. It gets a fixed third of an em instead, where
                    // the real call uses the font's own advance.
                    if (c == " ")
                        advance = em / 3;
                    glTranslatef(advance / em, 0, 0);
                    glEndList();
                }
            return true;
        }
    }
}
