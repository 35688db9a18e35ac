/*
 * Renders a chart through OpenGL instead of GDI+, replacing the base 3D canvas's lines, shapes,
 * text and projection with immediate-mode GL calls. InitWindow takes the Graphics device context
 * and creates or resizes the GL context, running TeeInit on each new one. Projection then sets the
 * viewport, projection and model-view matrices and clears the buffers. ShowImage releases the
 * device context and, unless buffering through aggregators, copies the GL bitmap onto the
 * Graphics. Vertex and normal helpers negate y and z so that chart coordinates, whose y grows
 * downward, map onto GL axes. The drawing methods share a pen position, a transparency factor, and
 * fixed-size font and texture caches.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing.GL
{
    /// <summary>
    /// OpenGL Canvas technology.
    /// </summary>
    public class GraphicsGL : Graphics3D
    {
        #region "Public members"

        /// <summary>
        /// Numerator of the camera's z translation in SetModelView. Dividing it by CalcZoom moves
        /// the camera further back for a lower zoom and for a smaller perspective percentage.
        /// </summary>
        private const float TeeZoomScale = -80000.0f;

        /// <summary>
        /// Capacity of fontCache. Once this many fonts are cached, FindFont stops creating entries
        /// and returns slot 0 for any font it cannot match.
        /// </summary>
        private static int TeeMaxFonts = 10;
        /// <summary>
        /// Extra text rotations, in degrees about the x and y axes, that TextOutDouble applies
        /// after its translation. A zero value skips the rotation call.
        /// </summary>
        private static int TeeTextAngleY = 0;
        private static int TeeTextAngleZ = 0;

        /// <summary>
        /// Cached GL font outlines, filled in order by InitOpenGLFont and searched by FindFont.
        /// Only the first numFonts entries are meaningful.
        /// </summary>
        protected internal GLFontCache[] fontCache = new GLFontCache[TeeMaxFonts];

        /// <summary>
        /// Capacity of ITextures. FindTexture returns 0 for any new bitmap once this many are
        /// cached.
        /// </summary>
        private static int maxTextures = 20;

        /// <summary>
        /// Current pen position for MoveTo and LineTo. Each LineTo draws from here and then moves
        /// the position to its end point, so consecutive LineTo calls form a connected path.
        /// </summary>
        private int fX;
        private int fY;
        private int fZ;
        /// <summary>
        /// Maximum chart depth passed to Projection. SetModelView shifts the scene by half of it
        /// along z, and DoProjection sizes the far clipping plane from it. DisableRotation sets it
        /// to 0.
        /// </summary>
        private int depth;
        private int width;
        private int height;
        /// <summary>
        /// Chart size at the last GL context creation. InitWindow compares it with the current size
        /// to decide whether the context must be created again.
        /// </summary>
        private int oldWidth;
        private int oldHeight;
        /// <summary>
        /// Copied from the aspect's View3D on each InitWindow. When false, SetModelView skips the
        /// rotations and DoProjection always uses an orthographic projection.
        /// </summary>
        private bool is3D;
        /// <summary>
        /// GDI text-alignment code set by SetTextAlign and read by both TextOut methods at draw
        /// time. Codes of 8 or more skip the downward vertical shift and have 8 removed before the
        /// horizontal alignment is tested.
        /// </summary>
        private int textAlign;

        internal OpenGL gl;
        /// <summary>
        /// Extrusion depth passed to wglUseFontOutlines when a font's display lists are built.
        /// TextOut enables back-face culling while drawing when it is positive. Cached lists keep
        /// the depth they were built with, so a change affects only fonts built afterwards.
        /// </summary>
        protected internal int fontExtrusion;
        private static int TeeTextWidthFactor;
        private static int TeeTextHeightFactor;
        public static uint TeeColorPlanes;           // <-- GL_FRONT || GL_BACK || or both OR (GL_FRONT, GL_BACK)

        /// <summary>
        /// Count of filled fontCache slots. It is also the slot InitOpenGLFont writes next, so it
        /// must be incremented only after that call.
        /// </summary>
        private int numFonts;

        // textures
        private TeeTexture[] ITextures = new TeeTexture[maxTextures];
        /// <summary>
        /// Source of the pixel width and height used by InitWindow, Projection and ShowImage.
        /// </summary>
        private Chart chart;
        /// <summary>
        /// Polygon mode last applied by SetDrawStyle. Surface3D and Projection re-apply it, so a
        /// temporary change such as the Points pen pass does not persist.
        /// </summary>
        private SurfaceStyle drawStyle;
        private int numTextures;
        /// <summary>
        /// Set when SetBrushBitmap turns on texture coordinates for the shared quadric, so that
        /// EndBrushBitmap turns them off again before the next quadric shape.
        /// </summary>
        private bool iQuadricTexture;
        /// <summary>
        /// Chooses smooth or flat shading, and matching GLU quadric normals, in InitMatrix. With
        /// flat shading each primitive takes a single colour, so gradients and per-vertex surface
        /// colours no longer blend.
        /// </summary>
        internal bool shadeQuality;
        /// <summary>
        /// Selects the format argument given to wglUseFontOutlines. True passes GL_FALSE and false
        /// passes GL_TRUE, which that call reads as line outlines and filled polygons respectively.
        /// </summary>
        public bool FontOutlines;
        /// <summary>
        /// GLU quadric created on first use by Quadric() and shared by every sphere, cylinder and
        /// disk. Callers that change its draw style, orientation or texture flag set it back
        /// afterwards.
        /// </summary>
        private IntPtr quadric = IntPtr.Zero;
        /// <summary>
        /// Device context obtained from the Graphics in InitWindow and released in ShowImage. Font
        /// selection, outline building and text measurement all use it, so they are only valid
        /// between those two calls.
        /// </summary>
        private IntPtr fdc;

        public TeeFontStyle FontStyle;
        /// <summary>
        /// When true, InitMatrix clears the stencil buffer together with the colour and depth
        /// buffers.
        /// </summary>
        public bool UsesStencil;
        private bool iUsesStencil;
        protected internal bool IActiveBlend;           // Tee: Is blending (transparency) active ?
        protected internal bool IAntiAlias;             // Tee: Is anti-alias active ?
        /// <summary>
        /// First name of the block of display lists reserved in TeeInit.
        /// </summary>
        internal int IFontListBase;
        /// <summary>
        /// Largest texture dimension reported by GL, read once in TeeInit.
        /// </summary>
        internal int IMaxTexSize;
        internal SurfaceStyle FDrawStyle;

        /// <summary>
        /// Cutoff angle that InitLight sends for lights that are not spotlights. GL treats a 180
        /// degree cutoff as light going in all directions.
        /// </summary>
        private int defaultLightSpot = 180;
        /// <summary>
        /// Number of stacks GLU uses along the axis for cylinders and cone caps in
        /// InternalCylinder.
        /// </summary>
        private int CylinderStacks = 6;
        /// <summary>
        /// Slice and stack counts for gluSphere. Higher values give a smoother sphere at the cost
        /// of more polygons.
        /// </summary>
        private int teeSphereSlices = 32;
        private int teeSphereStacks = 32;

        #endregion

        #region "Events"

        /// <summary>
        /// Backing delegate for Projectioned. When any handler is attached, SetModelView raises it
        /// instead of applying its own camera translation and rotations. The handler then owns the
        /// whole model-view setup after the identity load.
        /// </summary>
        private event EventHandler projectioned;
        public event EventHandler Projectioned
        {
            add
            {
                projectioned += value;
            }

            remove
            {
                projectioned -= value;
            }
        }

        /// <summary>
        /// Backing delegate for Init. OnInit raises it as the last step of InitMatrix, after the
        /// buffers are cleared and the model-view matrix is set.
        /// </summary>
        private event EventHandler init;
        public event EventHandler Init
        {
            add
            {
                init += value;
            }

            remove
            {
                init -= value;
            }
        }

        /// <summary>
        /// Rebuilds the model-view matrix from identity. Without a Projectioned handler it
        /// translates the camera back by the zoom distance. In 3D it then applies tilt, elevation
        /// and rotation in that order. Finally it moves the chart centre to the origin. GL applies
        /// the last transform to vertices first, so the chart is centred before it is rotated about
        /// that centre.
        /// </summary>
        public void SetModelView()
        {
            Imports.glMatrixMode(Imports.GL_MODELVIEW);
            Imports.glLoadIdentity();

            if (projectioned != null)
            {
                projectioned(this, System.EventArgs.Empty);
            }
            else
            {
                Imports.glEnable(Imports.GL_DITHER);
                Imports.glMatrixMode(Imports.GL_MODELVIEW);
                Imports.glLoadIdentity();
                // Example: an orthogonal view at zoom 100 gives CalcZoom 200, so the camera
                // distance is -80000 / 200 = -400. Zoom 50 gives -800, pushing the chart further
                // away.
                Imports.glTranslated(aspect.HorizOffset, -aspect.VertOffset, TeeZoomScale / CalcZoom());

                if (is3D)
                {
                    Imports.glRotated(aspect.Tilt, 0, 0, 1);
                    Imports.glRotated(-aspect.Elevation, 1, 0, 0);
                    Imports.glRotated(aspect.Rotation, 0, 1, 0);
                }

                // Moves the chart centre to the origin. X and y use XCenter and YCenter, with y's
                // sign flipped to match the vertex helpers. Vertex z is negated, so a chart of
                // depth 100 spans GL z 0 to -100, and adding 0.5 * depth (50) centres it at 0.
                // RotationCenter then shifts the pivot from there.
                Imports.glTranslated(-XCenter + RotationCenter.X, YCenter + RotationCenter.Y, RotationCenter.Z + 0.5 * depth);
            }
        }

        /// <summary>
        /// Raises Init when handlers are attached. InitMatrix calls it last, so handlers can add
        /// lights or transforms on top of the finished frame setup.
        /// </summary>
        protected virtual void OnInit()
        {
            if (init != null)
            {
                init(this, EventArgs.Empty);
            }
        }
        #endregion

        #region "Constructors and Destructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public GraphicsGL(Chart c)
            : base(c)
        {
            chart = c;
            IsOpenGL = true;
        }

        public GraphicsGL(Chart c, TeeOpenGL tgl)
            : this(c)
        {
           
        }
        
        #endregion

        #region "Public Properties"

        [Description("OpenGL Canvas can do rotation and elevation of more than 90 degree.")]
        public override bool SupportsFullRotation
        {
            get { return true; }
        }

        public SurfaceStyle DrawStyle
        {
            get { return FDrawStyle; }
            set { SetDrawStyle(value); }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Ends the frame. It releases the device context taken in InitWindow before drawing on g,
        /// because a Graphics cannot be used for drawing while its HDC is held. Outside aggregator
        /// buffering, the GL bitmap is copied unscaled at the chart size; DisposeObj is called
        /// afterwards.
        /// </summary>
        public override void ShowImage(System.Drawing.Graphics g)
        {
            Imports.glEnd();
            g.ReleaseHdc(fdc);

            // cannot use I3Dimage for these two, so we draw manually:
            if (this.BufferStyle != BufferStyle.Aggregators)
                 g.DrawImageUnscaled(gl.OpenGLBitmap, 0, 0, chart.Width, chart.Height);

            DisposeObj();
        }
        #endregion

        protected override void InitWindow(System.Drawing.Graphics graphics, Aspect a, System.Drawing.Rectangle r, int MaxDepth)
        {
            base.InitWindow(graphics, a, r, MaxDepth);

            fdc = graphics.GetHdc();

            // Create
            if ((gl == null) || (oldWidth != chart.Width) || (oldHeight != chart.Height))
            {
                // The GL object is kept across frames; only its context is created again when the
                // size changes. With aggregator buffering the context targets the Graphics' own
                // device context. Otherwise it targets gl.HDC, and ShowImage later copies
                // gl.OpenGLBitmap onto the Graphics.
                if (gl == null)
                    gl = new OpenGL();

                if (this.BufferStyle == BufferStyle.Aggregators)
                    gl.Create(fdc, chart.Width, chart.Height);
                else
                    gl.Create(gl.HDC, chart.Width, chart.Height);

                // A freshly created context starts with GL default state. The depth test,
                // material, hint and display-list setup in TeeInit must therefore run again each
                // time.
                this.TeeInit();

                oldWidth = chart.Width;
                oldHeight = chart.Height;
            }

            // The 2D pen position restarts at the origin each frame. is3D is refreshed so that
            // later projection calls follow the current aspect.
            fX = 0;
            fY = 0;
            is3D = a.View3D;
        }

        /// <summary>
        /// Reads one pending GL error flag and returns its name; glGetError clears the flag it
        /// returns. Codes outside the listed ones also come back as NO_ERROR. Call it repeatedly to
        /// drain several pending errors.
        /// </summary>
        private string CheckGLError()
        {
            uint error = Imports.glGetError();

            string str = "";
            switch (error)
            {
                case CanvasGL.GL_NO_ERROR: str = "NO_ERROR"; break;
                case CanvasGL.GL_INVALID_ENUM: str = "INVALID_ENUM"; break;
                case CanvasGL.GL_INVALID_VALUE: str = "INVALID_VALUE"; break;
                case CanvasGL.GL_INVALID_OPERATION: str = "INVALID_OPERATION"; break;
                case CanvasGL.GL_STACK_OVERFLOW: str = "STACK_OVERFLOW"; break;
                case CanvasGL.GL_STACK_UNDERFLOW: str = "STACK_UNDERFLOW"; break;
                case CanvasGL.GL_OUT_OF_MEMORY: str = "OUT_OF_MEMORY"; break;
                default: str = "NO_ERROR"; break;
            }
            return str;
        }

        /// <summary>
        /// Switches off lighting and lights 0 to 2, then sets the global ambient light to a gray
        /// level of ambientLight percent. Example: 40 gives {0.4, 0.4, 0.4, 1} and leaves lighting
        /// enabled. A value of 0 or less stores black ambient and leaves lighting disabled.
        /// </summary>
        internal void InitAmbientLight(int ambientLight)
        {
            float[] GL = new float[4];
            Imports.glDisable(Imports.GL_LIGHTING);
            Imports.glDisable(Imports.GL_LIGHT0);
            Imports.glDisable(Imports.GL_LIGHT1);
            Imports.glDisable(Imports.GL_LIGHT2);

            if (ambientLight > 0)
            {
                Imports.glEnable(Imports.GL_LIGHTING);
                float t = ambientLight * 0.01F;
                GL[0] = t;
                GL[1] = t;
                GL[2] = t;
                GL[3] = 1.0f;
                Imports.glLightModelfv(Imports.GL_LIGHT_MODEL_AMBIENT, GL);
            }
            else
            {
                GL[0] = 0.0f;
                GL[1] = 0.0f;
                GL[2] = 0.0f;
                GL[3] = 1.0f;
                Imports.glEnable(Imports.GL_LIGHTING);
                Imports.glLightModelfv(Imports.GL_LIGHT_MODEL_AMBIENT, GL);
                Imports.glDisable(Imports.GL_LIGHTING);
            }
        }

        /// <summary>
        /// Both default to 0 and are passed to glLightModelf in TeeInit. There, 0 selects one-sided
        /// lighting and an infinitely distant viewer for specular highlights.
        /// </summary>
        private uint TeeFullLightModel;
        private uint TeeLightLocal;           // newer view from local point
        private uint teeColorPlanes = CanvasGL.GL_FRONT_AND_BACK;        // <-- GL_FRONT || GL_BACK || GL_FRONT_AND_BACK
        private uint teeSmoothQuality = CanvasGL.GL_NICEST;      // <-- GL_FASTEST || GL_DONT_CARE || GL_NICEST
        private uint teePerspectiveQuality = CanvasGL.GL_NICEST; // <-- GL_FASTEST || GL_DONT_CARE || GL_NICEST

        /// <summary>
        /// One-time setup for a new GL context, run from InitWindow. It enables automatic and
        /// normalized normals and a depth test that keeps the nearer fragment (GL_LESS). It sets
        /// colour tracking for ambient and diffuse material, polygon offset for fills, culling off,
        /// quality hints and the light model. It also reserves display-list names and reads the
        /// maximum texture size.
        /// </summary>
        private unsafe void TeeInit()
        {
            int[] vals = new int[1];
            Imports.glEnable(Imports.GL_AUTO_NORMAL);
            Imports.glEnable(Imports.GL_NORMALIZE);                     // rescaling des normals
            Imports.glEnable(Imports.GL_DEPTH_TEST);                    // depth testing a la z-buffer
            Imports.glDepthFunc(Imports.GL_LESS);

            Imports.glEnable(Imports.GL_COLOR_MATERIAL);
            // With colour material on, every glColor call made by SetColor also updates the
            // ambient and diffuse material of front and back faces. This is how lit shapes take
            // the brush colour.
            Imports.glColorMaterial(teeColorPlanes, Imports.GL_AMBIENT_AND_DIFFUSE);

            // Sets diffuse, specular and ambient material explicitly. While colour tracking is on,
            // later glColor calls replace the ambient and diffuse values, so the specular value is
            // the one that persists.
            SetMaterialColor();
            Imports.glEnable(Imports.GL_POLYGON_OFFSET_FILL);
            // Pushes filled polygons slightly deeper (factor 0.5, units 1). Outline lines drawn at
            // the same coordinates then win the GL_LESS depth test and stay visible over the fill.
            Imports.glPolygonOffset(0.5f, 1.0f);
            Imports.glDisable(Imports.GL_CULL_FACE);
            Imports.glHint(Imports.GL_PERSPECTIVE_CORRECTION_HINT, teePerspectiveQuality);
            Imports.glHint(Imports.GL_LINE_SMOOTH_HINT, teeSmoothQuality);
            Imports.glHint(Imports.GL_POINT_SMOOTH_HINT, teeSmoothQuality);
            Imports.glHint(Imports.GL_POLYGON_SMOOTH_HINT, teeSmoothQuality);

            Imports.glLightModelf(Imports.GL_LIGHT_MODEL_TWO_SIDE, TeeFullLightModel);
            Imports.glLightModelf(Imports.GL_LIGHT_MODEL_LOCAL_VIEWER, TeeLightLocal);
            IFontListBase = (int)Imports.glGenLists(22500);
            // fixed pins the array so the native call can write the value through a raw pointer;
            // this is why the method is unsafe.
            fixed (int* pVals = &vals[0])
            {
                Imports.glGetIntegerv(CanvasGL.GL_MAX_TEXTURE_SIZE, pVals);
            }
            IMaxTexSize = vals[0];
        }

        #region "TeeInits"
        /// <summary>
        /// Builds an RGBA gray from one intensity with alpha 1. For example, 0.5 gives {0.5, 0.5,
        /// 0.5, 1}.
        /// </summary>
        private float[] SetGLMat(float value)
        {
            float[] mat = new float[4];
            mat[0] = value;
            mat[1] = value;
            mat[2] = value;
            mat[3] = 1.0f;
            return mat;
        }
        
        private float teeMaterialAmbient = 1.0f;
        private float teeMaterialDiffuse = 1.0f;
        private float teeMaterialSpecular = 1.0f;

        private double TeeMaterialDiffuse = 1.0;
        private double TeeMaterialSpecular = 1.0;
        private double TeeMaterialAmbient = 1.0;
        private double TeeMaterialEmission = 1.0;

        internal float[] GLMat = new float[4];

        /// <summary>
        /// Converts each material intensity with CanvasGL.ColorToGL into one shared four-float
        /// buffer and passes it, pinned, to glMaterialfv. Reusing the buffer works because GL reads
        /// the values during the call. Only the first four converted values are copied.
        /// </summary>
        private unsafe void SetMaterialColor()
        {
            float[] mat = new float[4];
            Array.Copy(CanvasGL.ColorToGL(TeeMaterialDiffuse), mat, 4);
            fixed (float* pMat = &mat[0])
            {
                Imports.glMaterialfv(teeColorPlanes, CanvasGL.GL_DIFFUSE, pMat);
            }

            Array.Copy(CanvasGL.ColorToGL(TeeMaterialSpecular), mat, 4);
            fixed (float* pMat = &mat[0])
            {
                Imports.glMaterialfv(teeColorPlanes, CanvasGL.GL_SPECULAR, pMat);
            }

            Array.Copy(CanvasGL.ColorToGL(TeeMaterialAmbient), mat, 4);
            fixed (float* pMat = &mat[0])
            {
                Imports.glMaterialfv(teeColorPlanes, CanvasGL.GL_AMBIENT, pMat);
            }
        }

        /// <summary>
        /// Weight used in the font-cache key: 700 for bold and 400 otherwise, the GDI bold and
        /// normal weights.
        /// </summary>
        private int FontWeight()
        {
            if (this.Font.Bold)
                return 700;
            else
                return 400;
        }

        /// <summary>
        /// Rebuilds the outline display lists for slot fontIdx from the chart's current font. A
        /// temporary GDI font is selected into the device context for the duration.
        /// </summary>
        private void DoInitFont(int fontIdx)
        {
            IntPtr aOldFont;
            IntPtr aNewFont = this.Font.DrawingFont.ToHfont();

            aOldFont = Imports.SelectObject(fdc, aNewFont);

            CreateFontOutlines(fontIdx);

            // SelectObject returns the previously selected object, which is the temporary HFONT.
            // That handle is deleted while the original font goes back into the device context.
            Imports.DeleteObject(Imports.SelectObject(fdc, aOldFont));
        }

        /// <summary>
        /// Returns the fontCache slot that matches the current font by name, weight and the bold,
        /// italic and strikeout flags. On a miss it builds a new slot while room remains. When all
        /// TeeMaxFonts slots are taken it returns 0, and the text is drawn with the first cached
        /// font. Each text call pays for a linear scan.
        /// </summary>
        private int FindFont()
        {
            int t;

            for (t = 0; t < numFonts; t++)
            {
                if ((fontCache[t].Name == this.Font.Name) && (fontCache[t].Weight == FontWeight()) &&
                    (fontCache[t].Bold == this.Font.Bold) && (fontCache[t].Italic == this.Font.Italic) &&
                    (fontCache[t].Strikeout == this.Font.Strikeout))
                    return t;
            }

            // Not found, so create and return it:
            if (numFonts < TeeMaxFonts)
            {
                // InitOpenGLFont writes slot numFonts, so the index is captured and the count
                // advanced only after it has run.
                InitOpenGLFont(this.Font);
                t = numFonts;
                numFonts++;
                return t;
            }
            else
                return 0;
        }
        
        /// <summary>
        /// Builds one display list per character code, starting at 32, from the font currently
        /// selected into fdc; the caller must select the font first. The list for code 32 lands at
        /// the slot's Offset, code 33 at Offset + 1, and so on. 0.1 is the chord deviation and
        /// fontExtrusion the glyph depth.
        /// </summary>
        private void CreateFontOutlines(int index)
        {
            int fontOutline;
            int maxChars = 0xE1;

            if (FontOutlines)
                fontOutline = Imports.GL_FALSE;
            else
                fontOutline = Imports.GL_TRUE;

            Imports.wglUseFontOutlines(fdc, 32, maxChars, (int)fontCache[index].Offset, 0.1f, fontExtrusion, fontOutline, IntPtr.Zero);
        }

        private int FontPitch()
        {
            return Imports.DEFAULT_PITCH;
        }
        
        #endregion

        #region "Fonts"
        /// <summary>
        /// Forgets every cached font so that the next FindFont rebuilds from slot 0. Rebuilt fonts
        /// take the same list offsets (1000, 2000, ...) as before.
        /// </summary>
        protected internal void DeleteFonts()
        {
            numFonts = 0;
            fontCache = new GLFontCache[TeeMaxFonts];
        }
        
        /// <summary>
        /// Fills slot numFonts for the current chart font. It stores the font, gives the slot its
        /// own range of list names and builds the outlines with the font selected. It then records
        /// the name and weight for FindFont.
        /// </summary>
        private void InitOpenGLFont(ChartFont font)
        {
            fontCache[numFonts].Font = this.Font.DrawingFont;

            IntPtr aOldFont;
            IntPtr aNewFont = this.Font.DrawingFont.ToHfont();
            aOldFont = Imports.SelectObject(fdc, aNewFont);

            // Each slot gets a list range starting at (slot + 1) * 1000, so slot 0 starts at 1000
            // and slot 2 at 3000. A slot's glyphs must fit below the next slot's start.
            fontCache[numFonts].Offset = (uint)((numFonts + 1) * 1000);

            CreateFontOutlines(numFonts);

            Imports.DeleteObject(Imports.SelectObject(fdc, aOldFont));

            fontCache[numFonts].Name = this.Font.Name;
            fontCache[numFonts].Weight = FontWeight();
        }
        #endregion

        /// <summary>
        /// Stores the GDI code for the alignment. The two TextOut methods read it when they draw,
        /// so it applies to every later text call until it is changed.
        /// </summary>
        public override void SetTextAlign(StringAlignment a)
        {
            switch (a)
            {
                case StringAlignment.Far:
                    textAlign = Imports.TA_RIGHT;
                    break;
                case StringAlignment.Center:
                    textAlign = Imports.TA_CENTER;
                    break;
                case StringAlignment.Near:
                    textAlign = Imports.TA_LEFT;
                    break;
            }
        }

        public override void TextOut(int x, int y, string text)
        {
            TextOut(x, y, 0, text);
        }

        /// <summary>
        /// Double-precision variant of TextOut. It also applies TeeTextAngleY and TeeTextAngleZ and
        /// takes its shadow from ifont. It measures the text on fdc, aligns the anchor, then draws
        /// the glyph display lists in a pushed, translated and scaled matrix.
        /// </summary>
        public void TextOutDouble(double x, double y, double z, string text)
        {
            Imports.SIZE s = TextExtent(fdc, text);
            int index = FindFont();
            int count = (text != null) ? text.Length : 0;

            int alignment = textAlign;
            // Below 8, the anchor is moved down by 0.7 of the text height; for example, height 20
            // moves y by 14.
            if (alignment >= 8)
            {
                alignment-=8;
            }
            else
            { 
                //vertical align
                y += 0.7 * s.cy;
            }

            //horizontal align
            switch (alignment)
            {
                // Right alignment moves x left by the full width, then right by half a unit per
                // character. Width 60 with 4 characters gives x - 58.
                case Imports.TA_RIGHT:
                    x = x - s.cx + count * 0.5;
                    break;
                case Imports.TA_CENTER:
                    // Centre alignment moves x left by 0.55 of the width, rounded. Width 60 gives
                    // x - 33.
                    x = x - Math.Round(0.55 * s.cx);
                    break;
            }

            if (fontExtrusion > 0)
            {
                Imports.glEnable(Imports.GL_CULL_FACE);
            }

            Imports.glPushMatrix();
            // Y and z are negated as in every vertex helper, with small fixed offsets added. All
            // later glyph drawing is relative to this translated origin.
            Imports.glTranslated(x + 1, -y - 2, -z + 2);
            if (TeeTextAngleY != 0)
                Imports.glRotatef(TeeTextAngleY, 1, 0, 0);

            if (TeeTextAngleZ != 0)
                Imports.glRotatef(TeeTextAngleZ, 0, 1, 0);

            double t = this.Font.Size;
            // Scales glyph outlines by 1.41 times the font size horizontally and 1.6 times
            // vertically. Size 10 gives 14.1 and 16.
            Imports.glScaled(t * 1.41, t * 1.6, 1);

            Imports.glNormal3i(0, 0, 1);
            // glCallLists adds each character code to this base, and code 32 was stored at the
            // slot's Offset. Subtracting 32 therefore makes character c resolve to Offset + c -
            // 32; 'A' (65) with Offset 1000 calls list 1033.
            Imports.glListBase(fontCache[index].Offset - 32);
            
            #region "Shadow"
            if (ifont != null)
            {
                Shadow shad = ifont.Shadow;

                if (shad.Visible)
                {
                    if ((shad.Width != 0) || (shad.Height != 0))
                    {
                        Imports.glPushMatrix();
                        // The shadow offset is expressed inside the scaled glyph space, so it
                        // grows with font size. Shadow width 3 at size 10 moves 0.09 * 14.1, about
                        // 1.3 units. The -0.1 in z puts the shadow just behind the text.
                        Imports.glTranslatef((float)(0.03 * shad.Width), (float)(-0.03 * shad.Height), -0.1f);

                        this.SetColor(shad.Color);
                        if (FontStyle == TeeFontStyle.Solid)
                             Imports.glRasterPos3d(x + 1 + 0.03 * shad.Width, -y - 2 - 0.03 * shad.Height, -z + 2);
                        Imports.glCallLists(count, Imports.GL_UNSIGNED_BYTE, text);
                        Imports.glPopMatrix();
                    }
                }
            }
           #endregion 

            this.SetColor(this.Font.Color);
            if (FontStyle == TeeFontStyle.Solid)
                Imports.glRasterPos2i(0, 0);
            Imports.glCallLists(count, Imports.GL_UNSIGNED_BYTE, text);

            Imports.glPopMatrix();

            if (fontCache[index].Extrusion > 0.0f)
            {
                Imports.glDisable(Imports.GL_CULL_FACE);
                Imports.glFrontFace(Imports.GL_CCW);
            }
        }

        /// <summary>
        /// Draws text at chart coordinates (x, y, z) with the cached outline font for the current
        /// chart font. text must not be null, because its length is read first. The steps are: find
        /// or build the font, measure, align the anchor, translate and scale, draw an optional
        /// shadow in the shadow colour, then draw the text in the font colour and restore the
        /// matrix.
        /// </summary>
        public override void TextOut(int x, int y, int z, string text)
        {
            Imports.SIZE aSize;
            int len;
            
            int index = FindFont();

            // Count given to glCallLists and used for right alignment. The Unicode encoding's
            // maximum byte count for n characters is (n + 1) * 2, so 4 characters give 10.
            len = Encoding.Unicode.GetMaxByteCount(text.Length);
            aSize.cx = 0;
            aSize.cy = 0;
            aSize = TextExtent(fdc, text);

            int alignment = textAlign;
            if (alignment >= 8)
            {
                alignment -= 8;
            }
            else
            {
                //vertical align
                y += Convert.ToInt32(Math.Round(0.7 * aSize.cy));
            }

            if (alignment == Imports.TA_CENTER)
            {
                x -= Convert.ToInt32(Math.Round(0.55 * aSize.cx));
            }
            else if (alignment == Imports.TA_RIGHT)
            {
                // Right alignment subtracts the width plus half of len. Width 60 with 4 characters
                // (len 10) gives x - 65.
                x -= aSize.cx + len / 2;
            }

            if (fontExtrusion > 0)
            {
                Imports.glEnable(Imports.GL_CULL_FACE);
            }

            Imports.glPushMatrix();
            Imports.glTranslated(x + 1, -y - 2, -z + 2);

            double t = this.Font.Size;
            Imports.glScaled(t*1.41,t*1.6,1);

            // TeeNormal negates z, so GL receives the normal (0, 0, -1) here.
            TeeNormal(0, 0, 1);
            Imports.glListBase(fontCache[index].Offset - 32);

            #region "Shadow"
            if (this.Font != null)
            {
                Shadow shad = this.Font.Shadow;

                if (shad.Visible)
                {
                    if ((shad.Size.Width != 0) || (shad.Size.Height != 0))
                    {
                        // Only the shadow is blended. EndBlending right after it resets the alpha
                        // factor to 1, so the text drawn afterwards is opaque.
                        if (shad.Transparency > 0)
                            this.StartBlending(shad.Transparency);

                        Imports.glPushMatrix();
                        Imports.glTranslated(0.03 * shad.Size.Width, -0.03 * shad.Size.Height, 0);

                        this.SetColor(shad.Color);
                        Imports.glCallLists(len, Imports.GL_UNSIGNED_BYTE, text);

                        if (shad.Transparency > 0)
                            this.EndBlending();

                        Imports.glPopMatrix();
                    }
                }
            }
            #endregion

            this.SetColor(this.Font.Color);
            Imports.glCallLists(len, Imports.GL_UNSIGNED_BYTE, text);

            Imports.glPopMatrix();

            // Undoes the culling enabled above and restores counter-clockwise front faces, GL's
            // default winding.
            if (fontExtrusion > 0)
            {
                Imports.glDisable(Imports.GL_CULL_FACE);
                Imports.glFrontFace(Imports.GL_CCW);
            }
        }

        #region "Misc Object creation"
        /// <summary>
        /// The normal helpers negate z only; the vertex helpers negate both y and z.
        /// </summary>
        private void TeeNormal(int x, int y, int z)
        {
            Imports.glNormal3i(x, y, -z);
        }

        private void TeeNormal(double x, double y, double z)
        {
            Imports.glNormal3d(x, y, -z);
        }

        /// <summary>
        /// Chart y grows downward, so it is negated; glVertex2i places the vertex at z 0.
        /// </summary>
        private void TeeVertex2D(int x, int y)
        {
            Imports.glVertex2i(x, -y);
        }

        /// <summary>
        /// Maps chart coordinates to GL by negating y and z; for example, chart point (10, 20, 5)
        /// becomes GL (10, -20, -5). Every shape routed through these helpers shares this flip, and
        /// SetModelView's final translation accounts for it.
        /// </summary>
        private void TeeVertex3D(double x, double y, double z)
        {
            Imports.glVertex3d(x, -y, -z);
        }


        private void TeeVertex3D(int x, int y, int z)
        {
            Imports.glVertex3i(x, -y, -z);
        }
        #endregion

        #region "Textures"
        /// <summary>
        /// Queries GL's maximum texture size on each call and accepts the bitmap when both sides
        /// fit. A 2048 limit accepts 2048 x 512 but rejects 4096 x 16.
        /// </summary>
        private bool ValidSize(Bitmap aBitmap)
        {
            Int32[] vals = new Int32[1];
            Imports.glGetIntegerv(CanvasGL.GL_MAX_TEXTURE_SIZE, vals);
            return (aBitmap.Width <= vals[0]) && (aBitmap.Height <= vals[0]);
        }

        /// <summary>
        /// Frees the GL texture name in slot index and stores 0, the value that FindTexture and
        /// SetBrushBitmap treat as no texture.
        /// </summary>
        private void DeleteTexture(int index)
        {
            uint[] textureIds = new uint[1];
            textureIds[0] = ITextures[index].GLTexture;
            Imports.glDeleteTextures(1, textureIds);
            ITextures[index].GLTexture = 0;
        }

        /// <summary>
        /// Drops each cached pixel buffer and resets the count, so FindTexture refills from slot 0.
        /// </summary>
        private void DeleteTextures()
        {
            for (int i = 0; i < numTextures; i++)
                ITextures[i].Bits = null;

            numTextures = 0;
        }

        /// <summary>
        /// Returns the GL texture name for a bitmap, creating it on first use. Lookup compares
        /// bitmap references, not pixels, so a bitmap edited in place keeps its old texture. A new
        /// texture needs a free slot and sides within the GL limit; otherwise 0 is returned.
        /// glGenTextures never produces 0, so callers read 0 as failure.
        /// </summary>
        public uint FindTexture(Bitmap aBitmap)
        {
            int i;

            for (i = 0; i < numTextures; i++)
                if (ITextures[i].Bitmap == aBitmap)
                    return ITextures[i].GLTexture;

            if ((numTextures < maxTextures) && ValidSize(aBitmap))
            {
                // The count is advanced first, so numTextures - 1 indexes the new slot below.
                numTextures++;
                // new texture
                ITextures[numTextures - 1] = new TeeTexture();

                //if not power of 2, make it, create a texture which wraps around in S and T
                int height = aBitmap.Height;
                int width = aBitmap.Width;
                // Each side is rounded to the nearest power of two on a log2 scale. 300 gives log2
                // 8.23, rounded to 8, so 256. 400 gives 8.64, rounded to 9, so 512.
                int newW = Convert.ToInt32(Math.Pow(2, Math.Round(Math.Log(width, 2))));
                int newH = Convert.ToInt32(Math.Pow(2, Math.Round(Math.Log(height, 2))));

                // If a side changed, the image is redrawn scaled into a new bitmap for upload. The
                // slot keeps the caller's original bitmap, so the reference lookup above still
                // finds it next time.
                if ((newW != width) || (newH != height))
                {
                    height = newW;
                    width = newH;
                    Bitmap tmp = aBitmap;
                    aBitmap = new Bitmap(width, height);
                    Graphics g = Graphics.FromImage(aBitmap);
                    g.DrawImage(tmp, new Rectangle(0, 0, aBitmap.Width, aBitmap.Height), 0, 0, tmp.Width, tmp.Height, GraphicsUnit.Pixel);
                    g.Dispose();

                    ITextures[numTextures - 1].Bitmap = tmp;
                }
                else
                    ITextures[numTextures - 1].Bitmap = aBitmap;

                ITextures[numTextures - 1].Bits = LoadPixelData(aBitmap);  //The texture data we've loaded (from above)

                // Required for textures which dimensions are not a multiple of 4.
                Imports.glPixelStorei(Imports.GL_UNPACK_ALIGNMENT, 4);

                uint[] textureIds;
                // glGenTextures overwrites the array element with a new name; the value copied in
                // from the slot is not read.
                uint[] textures = { ITextures[numTextures - 1].GLTexture };
                textureIds = textures;
                Imports.glGenTextures(1, textureIds);
                ITextures[numTextures - 1].GLTexture = textureIds[0];
                Imports.glBindTexture(Imports.GL_TEXTURE_2D, ITextures[numTextures - 1].GLTexture);
                uint c;

                // Wrap mode is fixed when the texture is created. A bitmap first cached during
                // StretchDraw, which clears teeWrapTextures, stays clamped when it is later used
                // elsewhere, and the reverse also holds.
                if (this.teeWrapTextures)
                    c = CanvasGL.GL_REPEAT;
                else
                    c = CanvasGL.GL_CLAMP;

                Imports.glTexParameterf(Imports.GL_TEXTURE_2D, Imports.GL_TEXTURE_WRAP_S, c);
                Imports.glTexParameterf(Imports.GL_TEXTURE_2D, Imports.GL_TEXTURE_WRAP_T, c);

                // Nearest-pixel filtering for both minification and magnification. With a
                // non-mipmap minification filter, level 0 alone forms a complete texture.
                float d = Imports.GL_NEAREST;
                Imports.glTexParameterf(Imports.GL_TEXTURE_2D, Imports.GL_TEXTURE_MIN_FILTER, d);
                Imports.glTexParameterf(Imports.GL_TEXTURE_2D, Imports.GL_TEXTURE_MAG_FILTER, d);

                Imports.glTexImage2D(Imports.GL_TEXTURE_2D, 0, (int)CanvasGL.GL_RGBA, width, height, 0, CanvasGL.GL_RGBA, CanvasGL.GL_UNSIGNED_BYTE, ITextures[numTextures - 1].Bits);

                return ITextures[numTextures - 1].GLTexture;
            }

            return 0;
        }

        private bool teeWrapTextures = true;
        /// <summary>
        /// Copies the bitmap row by row from the top into an RGBA byte array of width * height * 4
        /// bytes; 256 x 256 gives 262144. Each row is a multiple of 4 bytes, which fits the unpack
        /// alignment FindTexture sets. GL reads the first row as t = 0, so the bitmap's top row
        /// sits at texture t = 0.
        /// </summary>
        internal virtual byte[] LoadPixelData(Bitmap bitmap)
        {
            byte[] resultBuf = new byte[bitmap.Width * bitmap.Height * 4];
            int bPtr = 0;
            Color pixelData;

            for (int j = 0; j < bitmap.Height; j++)
                for (int i = 0; i < bitmap.Width; i++)
                {
                    pixelData = bitmap.GetPixel(i, j);
                    resultBuf[bPtr++] = pixelData.R;
                    resultBuf[bPtr++] = pixelData.G;
                    resultBuf[bPtr++] = pixelData.B;
                    resultBuf[bPtr++] = pixelData.A;
                }

            return resultBuf;
        }
        #endregion

        /// <summary>
        /// Creates the shared GLU quadric on the first call and returns the same handle afterwards.
        /// </summary>
        protected IntPtr Quadric()
        {
            if (quadric == IntPtr.Zero)
                quadric = Imports.gluNewQuadric();

            return quadric;
        }

        /// <summary>
        /// Draws a rectangle at depth pos, textured with the brush image stretched once over it.
        /// The plane argument is replaced by XY, so any brush with an image reaches the drawing
        /// branch. Wrapping is turned off while the texture is looked up and restored afterwards.
        /// </summary>
        private void StretchDraw(Rectangle rect, ChartBrush brush, int pos, ThreeDPlane plane)
        {
            plane = ThreeDPlane.XY;
            Bitmap current = (Bitmap)brush.Image;

            if ((current != null) && (plane == ThreeDPlane.XY))
            {
                bool oldWrapTextures = this.teeWrapTextures;
                this.teeWrapTextures = false;
                if (SetBrushBitmap(brush))
                {
                    // Texture coordinate generation is turned off so InternalRect's explicit
                    // corner coordinates apply. The colour is set to white because GL_MODULATE
                    // multiplies texels by it, which leaves the image colours unchanged.
                    Imports.glDisable(Imports.GL_TEXTURE_GEN_S);
                    Imports.glDisable(Imports.GL_TEXTURE_GEN_T);
                    Imports.glColor3f(1,1,1);
                    InternalRect(rect, pos);
                    EndBrushBitmap(current);
                }
                this.teeWrapTextures = oldWrapTextures;
            }
        }

        /// <summary>
        /// Binds the brush image as the current 2D texture, enabling GL texturing and quadric
        /// texture coordinates. Modulate mode lets the current colour tint the image. Returns true
        /// when the texture is bound or the brush has no image, and false only when the image could
        /// not be cached.
        /// </summary>
        private bool SetBrushBitmap(ChartBrush brush)
        {
            Bitmap bmp = (Bitmap)brush.Image;
            uint t = 0;
            bool r = false;

            if (bmp != null)
            {
                t = FindTexture(bmp);
                r = (t != 0);
                if (r == true)
                {
                    Imports.glEnable(Imports.GL_TEXTURE_2D);
                    Imports.glBindTexture(Imports.GL_TEXTURE_2D, t);

                    Imports.gluQuadricTexture(Quadric(), Imports.GL_TRUE);
                    iQuadricTexture = true;
                    Imports.glTexEnvi(Imports.GL_TEXTURE_ENV, Imports.GL_TEXTURE_ENV_MODE, Imports.GL_MODULATE);
                }
            }
            else
            {
                r = true;
            }

            return r;
        }

        /// <summary>
        /// Applies the current Brush through the overload above. If the viewport has no width or
        /// height, it returns false without touching texture state. Otherwise it returns true
        /// whether or not a texture was bound.
        /// </summary>
        private bool SetBrushBitmap()
        {
            int[] viewport = new int[16];
            Imports.glGetIntegerv(Imports.GL_VIEWPORT, viewport);

            if ((viewport[2] < 1) || (viewport[3] < 1))
                return false;
            else
            {
                this.SetBrushBitmap(this.Brush);
                return true;
            }
        }

        /// <summary>
        /// Undoes SetBrushBitmap when a bitmap was involved. Quadric texture coordinates are turned
        /// off if they were turned on, and 2D texturing is disabled. With a null bitmap nothing
        /// changes.
        /// </summary>
        private void EndBrushBitmap(Bitmap bmp)
        {
            if (bmp != null)
            {
                if (iQuadricTexture)
                {
                    Imports.gluQuadricTexture(Quadric(), Imports.GL_FALSE);
                    iQuadricTexture = false;
                }
                Imports.glDisable(Imports.GL_TEXTURE_2D);
            }
        }

        /// <summary>
        /// Pairs with the parameterless SetBrushBitmap by reading the current Brush image. The
        /// Brush must not be replaced between the two calls.
        /// </summary>
        private void EndBrushBitmap()
        {
            this.EndBrushBitmap((Bitmap)this.Brush.Image);
        }

        #region "3D Shapes"

        #region "3D Surface"
        /// <summary>
        /// Draws a surface series as quad strips built by DrawCells. The brush pass optionally
        /// blends and sets one colour and texture when the style is Points or sameBrush is false,
        /// then draws the cells. With a visible pen in Points style, a second pass draws the cells
        /// as lines in the pen colour. Finally blending ends and the polygon mode from drawStyle is
        /// restored.
        /// </summary>
        public override void Surface3D(SurfaceStyle style, bool sameBrush, int numXValues, int numZValues, Steema.TeeChart.Styles.Surface surface)
        {
            this.SetPen();

            if (this.Brush.Visible)
            {
                // Brush alpha becomes a transparency percent. Alpha 128 gives 100 - 50.2 = 49.8,
                // which StartBlending turns into an alpha factor of about 0.50.
                if (this.Brush.Color.A < 255)
                    this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

                if ((style == SurfaceStyle.Points) || (!sameBrush))	// Points and Marks style can't use sameBrush
                {
                    this.SetColor(this.Brush.Color);
                    this.SetBrushBitmap();
                }
                // SetDrawStyle also stores the style, so the restore at the end re-applies this
                // new style rather than Points.
                if (drawStyle == SurfaceStyle.Points)
                    this.SetDrawStyle(style);
                this.DrawCells(numXValues, numZValues, sameBrush, surface);

            }

            if (this.Pen.Visible)
            {
                if (style == SurfaceStyle.Points)
                {
                    // Show lines in plane mode
                    Imports.glPolygonMode(Imports.GL_FRONT_AND_BACK, Imports.GL_LINE);
                    // mesh color =pen.color
                    this.SetColor(this.Pen.Color);
                    sameBrush = true;
                    this.DrawCells(numXValues, numZValues, sameBrush, surface);
                }
            }

            if (this.Brush.Visible)
                this.EndBlending();

            // Restore the "interior" drawing style
            this.SetDrawStyle(drawStyle);
        }

        /// <summary>
        /// Emits one quad strip for each tmpX from 2 to numXValues, so 3 X values give strips for
        /// tmpX 2 and 3. Within a strip, z walks from numZValues - 1 down to 0, and AddVertexs adds
        /// the two vertices that FastCalcPoints returns for that step.
        /// </summary>
        private void DrawCells(int numXValues, int numZValues, bool sameBrush, Steema.TeeChart.Styles.Surface surface)
        {
            int tmpX; int tmpZ;

            for (tmpX = 2; tmpX <= numXValues; tmpX++)
            {
                Imports.glBegin(Imports.GL_QUAD_STRIP);
                TeeNormal(0, 1, 0);
                for (tmpZ = numZValues - 1; tmpZ >= 0; tmpZ--)
                {
                    AddVertexs(tmpX, tmpZ, sameBrush, surface);
                }
                Imports.glEnd();
            }
        }

        /// <summary>
        /// Asks the surface for the two points at column tmpX and row tmpZ + 1 and emits them into
        /// the open strip. Unless sameBrush is set, each vertex gets its own colour; an empty
        /// colour keeps the current one. When FastCalcPoints fails, the strip is ended and a new
        /// one begun, so no quad bridges the gap.
        /// </summary>
        private void AddVertexs(int tmpX, int tmpZ, bool sameBrush, Steema.TeeChart.Styles.Surface surface)
        {
            Color c0;
            Color c1;
            Point3D p0;
            Point3D p1;

            if (surface.FastCalcPoints(tmpX, tmpZ + 1, out p0, out p1, out c0, out c1))
                {
                    if (sameBrush)
                    {
                        TeeVertex3D(p0.X, p0.Y, p0.Z);
                        TeeVertex3D(p1.X, p1.Y, p1.Z);
                    }
                    else
                    {
                        if (c0 != Color.Empty)
                            this.SetColor(c0);
                        TeeVertex3D(p0.X, p0.Y, p0.Z);
                        if (c1 != Color.Empty)
                            this.SetColor(c1);
                        TeeVertex3D(p1.X, p1.Y, p1.Z);
                    }
                }
                else
                {
                    //  A missing point, re-create
                    Imports.glEnd();
                    Imports.glBegin(Imports.GL_QUAD_STRIP);
                    TeeNormal(0, -1, 0);
                } 
        }
        #endregion

        #region "3D Plane"
        /// <summary>
        /// Draws a flat quadrilateral at depth z. The outline comes first, with the pen settings,
        /// then the fill in the brush colour and image, blended when the brush alpha is below 255.
        /// EndBlending runs in every case, which also resets the alpha factor.
        /// </summary>
        public override void Plane(Point p1, Point p2, Point p3, Point p4, int z)
        {
            SetPen();
            Imports.glBegin(Imports.GL_LINE_LOOP);
            TeeVertex3D(p1.X, p1.Y, z);
            TeeVertex3D(p2.X, p2.Y, z);
            TeeVertex3D(p3.X, p3.Y, z);
            TeeVertex3D(p4.X, p4.Y, z);
            Imports.glEnd();

            Color c = this.Brush.Color;

            if (c.A < 255)
                this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

            SetColor(this.Brush.Color);
            SetBrushBitmap();
            Imports.glBegin(Imports.GL_QUADS);
            TeeNormal(0, 0, -1);
            TeeVertex3D(p1.X, p1.Y, z);
            TeeVertex3D(p2.X, p2.Y, z);
            TeeVertex3D(p3.X, p3.Y, z);
            TeeVertex3D(p4.X, p4.Y, z);
            Imports.glEnd();
            EndBrushBitmap();

            this.EndBlending();
        }

        /// <summary>
        /// Draws a quad that extrudes the segment p1-p2 along z from z0 to z1, with vertices (p1,
        /// z0), (p2, z0), (p2, z1), (p1, z1) and an upward normal. The fill and outline are each
        /// drawn only when the brush or pen is visible.
        /// </summary>
        public override void Plane(Point p1, Point p2, int z0, int z1)
        {
            if (this.Brush.Visible)
            {
                Color c = this.Brush.Color;

                if (c.A < 255)
                    this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

                SetColor(this.Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_QUADS);
                TeeNormal(0, 1, 0);
                TeeVertex3D(p1.X, p1.Y, z0);
                TeeVertex3D(p2.X, p2.Y, z0);
                TeeVertex3D(p2.X, p2.Y, z1);
                TeeVertex3D(p1.X, p1.Y, z1);
                Imports.glEnd();
                EndBrushBitmap();
            }

            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex3D(p1.X, p1.Y, z0);
                TeeVertex3D(p2.X, p2.Y, z0);
                TeeVertex3D(p2.X, p2.Y, z1);
                TeeVertex3D(p1.X, p1.Y, z1);
                Imports.glEnd();
            }
            this.EndBlending();
        }
        #endregion

        #endregion

        #region "Misc"
        /// <summary>
        /// Sets opacity for subsequent drawing.
        /// </summary>
        /// <param name="transparency">From 0 to 100 percent.</param>
        public override void StartBlending(double transparency)
        {
            // Enables standard alpha blending and turns the transparency percent into the alpha
            // factor that SetColorD adds to every later colour; 30 percent gives 0.7. The setting
            // stays in effect until EndBlending.
            Imports.glEnable(Imports.GL_BLEND);
            Imports.glBlendFunc(Imports.GL_SRC_ALPHA, Imports.GL_ONE_MINUS_SRC_ALPHA);
            iTransp = Convert.ToSingle((100.0 - transparency) * 0.01);
        }

        // GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA
        public void ActivateBlend(bool Value)
        {
            // Turns blending on or off, skipping the GL calls when IActiveBlend already matches. A
            // request to turn it off is ignored while IAntiAlias is set, which leaves blending on
            // and IActiveBlend true.
            if (IActiveBlend != Value)
            {
                if (Value)
                {
                    Imports.glEnable(CanvasGL.GL_BLEND);
                    Imports.glBlendFunc(Imports.GL_SRC_ALPHA, Imports.GL_ONE_MINUS_SRC_ALPHA);
                    IActiveBlend = true;
                }
                else
                {
                    if (!IAntiAlias)
                    {
                        Imports.glDisable(CanvasGL.GL_BLEND);
                        IActiveBlend = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one quad's corners inside the caller's GL_QUADS block. Bottom corners take the end
        /// colour and top corners the start colour, so smooth shading blends from top to bottom.
        /// </summary>
        private void DoVertical(System.Drawing.Rectangle tmpR, Color AStartColor, Color AEndColor)
        {
            this.SetColor(AEndColor);
            int right = tmpR.Right;
            int bottom = tmpR.Bottom;
            int top = tmpR.Top;
            int left = tmpR.Left;
            TeeVertex3D(right, bottom, gradientZ);
            this.SetColor(AStartColor);
            TeeVertex3D(right, top, gradientZ);
            TeeVertex3D(left, top, gradientZ);
            this.SetColor(AEndColor);
            TeeVertex3D(left, bottom, gradientZ);
        }


        /// <summary>
        /// Uses the same corner order as DoVertical, but the right corners take the end colour and
        /// the left corners the start colour, giving a left-to-right blend.
        /// </summary>
        private void DoHorizontal(System.Drawing.Rectangle tmpR, Color AStartColor, Color AEndColor)
        {
            this.SetColor(AEndColor);
            int right = tmpR.Right;
            int bottom = tmpR.Bottom;
            int top = tmpR.Top;
            int left = tmpR.Left;
            TeeVertex3D(right, bottom, gradientZ);

            TeeVertex3D(right, top, gradientZ);
            this.SetColor(AStartColor);
            TeeVertex3D(left, top, gradientZ);
            TeeVertex3D(left, bottom, gradientZ);
        }


        /// <summary>
        /// Top-left takes the start colour, bottom-right the end colour, and the other two corners
        /// the average of both, giving a diagonal blend.
        /// </summary>
        private void DoDiagonal(System.Drawing.Rectangle tmpR, Color AStartColor, Color AEndColor)
        {
            this.SetColor(AEndColor);
            int right = tmpR.Right;
            int bottom = tmpR.Bottom;
            int top = tmpR.Top;
            int left = tmpR.Left;

            TeeVertex3D(right, bottom, gradientZ);

            this.SetMidColor(AEndColor, AStartColor);
            TeeVertex3D(right, top, gradientZ);

            this.SetColor(AStartColor);
            TeeVertex3D(left, top, gradientZ);

            this.SetMidColor(AEndColor, AStartColor);
            TeeVertex3D(left, bottom, gradientZ);

        }

        /// <summary>
        /// Averages the red, green and blue of two colours and sends the result directly to GL; red
        /// and blue give {0.5, 0, 0.5}. Alpha comes from the first colour's conversion, and the
        /// iTransp factor is not applied.
        /// </summary>
        private void SetMidColor(Color A, Color B)
        {
            float[] c1 = new float[4] { 0, 0, 0, 0 };
            float[] c2 = new float[4] { 0, 0, 0, 0 };

            CanvasGL.ColorToGL(A, ref c1);
            CanvasGL.ColorToGL(B, ref c2);

            c1[0] = (float)((c1[0] + c2[0]) * 0.5);
            c1[1] = (float)((c1[1] + c2[1]) * 0.5);
            c1[2] = (float)((c1[2] + c2[2]) * 0.5);
            Imports.glColor4fv(c1);
        }

        /// <summary>
        /// Draws the brush gradient over R when it is visible and returns true. Otherwise it
        /// returns false without drawing, so the caller can fill a plain rectangle instead.
        /// </summary>
        private bool GradientFill(System.Drawing.Rectangle R)
        {
            bool result = false;
            if (this.Brush.GradientVisible)
            {
                this.GradientFill(R, this.Brush.Gradient.StartColor, this.Brush.Gradient.EndColor,
                                     this.Brush.Gradient.Direction);
                result = true;
            }
            return result;
        }
    
        /// <summary>
        /// Draws one quad over the widened rectangle at the gradient depth, with colours placed by
        /// direction. ForwardDiagonal puts the start colour at top-left; BackwardDiagonal swaps the
        /// colours so the end colour sits there.
        /// </summary>
        private void GradientFill(System.Drawing.Rectangle Rect, Color StartColor, Color EndColor,
                         LinearGradientMode Direction)
        {
            System.Drawing.Rectangle tmpR;
            // The filled area is widened one unit up and one unit right: (10, 10)-(50, 30) becomes
            // top 9 and right 51.
            tmpR = Utils.FromLTRB(Rect.Left, Rect.Top - 1, Rect.Right + 1, Rect.Bottom);

            // Texturing is turned off so that a texture bound by the caller does not modulate the
            // gradient colours.
            Imports.glDisable(Imports.GL_TEXTURE_2D);

            Imports.glBegin(Imports.GL_QUADS);
            TeeNormal(0, 0, -1);
            
            switch (Direction)
            {
                case LinearGradientMode.BackwardDiagonal:
                    this.DoDiagonal(tmpR, EndColor, StartColor);
                    break;
                case LinearGradientMode.ForwardDiagonal:
                    this.DoDiagonal(tmpR, StartColor, EndColor);
                    break;
                case LinearGradientMode.Horizontal:
                    this.DoHorizontal(tmpR, StartColor, EndColor);
                    break;
                case LinearGradientMode.Vertical:
                    this.DoVertical(tmpR, StartColor, EndColor);
                    break;
            }

            Imports.glEnd();
        }

        /// <summary>
        /// Resets the alpha factor to fully opaque and disables GL blending, whichever call enabled
        /// it.
        /// </summary>
        public override void EndBlending()
        {
           iTransp = 1;
           Imports.glDisable(Imports.GL_BLEND);
        }


        /// <summary>
        /// Alpha that SetColorD applies to every colour. 1 is opaque; StartBlending and
        /// SetTransparency lower it.
        /// </summary>
        float iTransp = 1.0F;
        /// <summary>
        /// Upper texture coordinates used on each Cube face. 1 stretches the image once across a
        /// face, while 2 would repeat it twice when the texture wraps.
        /// </summary>
        double iTextureRepeatX = 1.0;
        double iTextureRepeatY = 1.0;
        double iTextureQuality = Imports.GL_NEAREST;

        /// <summary>
        /// Uses the same percent-to-alpha conversion as StartBlending (25 gives 0.75) but does not
        /// enable GL blending.
        /// </summary>
        private void SetTransparency(double transparency)
        {
            iTransp = Convert.ToSingle((100.0 - transparency) * 0.01);
        }

        /// <summary>
        /// Scales each channel to 0..1 and uses iTransp as alpha. The colour's own alpha is ignored
        /// here, so translucency comes only from the StartBlending calls made by the shape methods.
        /// </summary>
        private void SetColorD(Color color)
        {
            Imports.glColor4d(color.R / 255.0, color.G / 255.0, color.B / 255.0, iTransp);
        }

        private void SetColor(Color color)
        {
            SetColorD(color);
        }

        private void SetColorI(Color color)
        {
            Imports.glColor4i(color.R / 255, color.G / 255, color.B / 255, color.A / 255);
        }

        /// <summary>
        /// Applies the chart pen. The solid style disables line stippling. Other styles enable a
        /// 16-bit stipple pattern with repeat factor 1, and unmatched styles fall through to the
        /// last pattern. Line width and colour follow the pen.
        /// </summary>
        private void SetPen()
        {
            if (this.Pen.Style == DashStyle.Solid)
            {
                Imports.glDisable(Imports.GL_LINE_STIPPLE);
            }
            else
            {
                Imports.glEnable(Imports.GL_LINE_STIPPLE);
                if (this.Pen.Style == DashStyle.Dot)
                    Imports.glLineStipple(1, 0x5555);
                else if (this.Pen.Style == DashStyle.Dash)
                    Imports.glLineStipple(1, 0x00FF);
                else if (this.Pen.Style == DashStyle.DashDot)
                    Imports.glLineStipple(1, 0x55FF);
                else
                    Imports.glLineStipple(1, 0x1C47);
            }

            Imports.glLineWidth(this.Pen.Width);

            this.SetColor(this.Pen.Color);
        }

        /// <summary>
        /// Reads the front material shininess, which GL keeps in the range 0 to 128, and scales it
        /// to 0..1; 64 gives 0.5.
        /// </summary>
        private double GetShininess()
        {
            int[] shiny = new int[4];
            Imports.glGetMaterialiv(Imports.GL_FRONT, Imports.GL_SHININESS, shiny);

            return shiny[0] / 128.0;
        }

        [Browsable(false)]
        public double Shininess
        {
            get { return GetShininess(); }
            set { SetShininess(value); }
        }

        /// <summary>
        /// Inverse of GetShininess: 0.5 sets 64 on front and back faces. It does nothing before the
        /// GL context exists; otherwise it invalidates the chart so the change is drawn.
        /// </summary>
        protected internal void SetShininess(double value)
        {
            if (gl != null)
            {
                Imports.glMaterialf(Imports.GL_FRONT_AND_BACK, Imports.GL_SHININESS, Convert.ToSingle(Math.Round(128 * value)));
                this.Invalidate();
            }
        }

        #region "Shapes"
        /// <summary>
        /// Each point is sent as normal, 3D texture coordinate and vertex. The normals need not be
        /// unit length, because TeeInit enables GL_NORMALIZE.
        /// </summary>
        private void AddPolygon3DPoints(params Point3D[] p)
        {
            foreach (Point3D i in p)
            {
                TeeNormal(i.X, i.Y, i.Z);
                Imports.glTexCoord3i(i.X, i.Y, i.Z);
                TeeVertex3D(i.X, i.Y, i.Z);
            }
        }

        private void AddPolygon2DPoints(int z, params Point[] p)
        {
            foreach (Point i in p)
                TeeVertex3D(i.X, i.Y, z);
        }

        private void AddPolygon2DPoints(double z, params PointDouble[] p)
        {
            foreach (PointDouble i in p)
                TeeVertex3D(i.X, i.Y, z);
        }

        /// <summary>
        /// Draws r at z 0 with texture corner (0, 0) at top-left and (1, 1) at bottom-right, so one
        /// copy of the bound texture covers it. With LoadPixelData's top-row-first data, the image
        /// appears upright.
        /// </summary>
        private void InternalRect(Rectangle r)
        {
            Imports.glBegin(Imports.GL_QUADS);
            TeeNormal(0, 0, -1);
            Imports.glTexCoord2f(0, 0);
            TeeVertex2D(r.Left, r.Top);
            Imports.glTexCoord2f(0, 1);
            TeeVertex2D(r.Left, r.Bottom);
            Imports.glTexCoord2f(1, 1);
            TeeVertex2D(r.Right, r.Bottom);
            Imports.glTexCoord2f(1, 0);
            TeeVertex2D(r.Right, r.Top);
            Imports.glEnd();
        }

        /// <summary>
        /// Draws the same quad at depth z. The z passed as the third texture coordinate is ignored
        /// by 2D texturing.
        /// </summary>
        private void InternalRect(Rectangle r, int z)
        {
            Imports.glBegin(Imports.GL_QUADS);
            TeeNormal(0, 0, -1);
            Imports.glTexCoord3i(0, 0, z);
            TeeVertex3D(r.Left, r.Top, z);
            Imports.glTexCoord3i(0, 1, z);
            TeeVertex3D(r.Left, r.Bottom, z);
            Imports.glTexCoord3i(1, 1, z);
            TeeVertex3D(r.Right, r.Bottom, z);
            Imports.glTexCoord3i(1, 0, z);
            TeeVertex3D(r.Right, r.Top, z);
            Imports.glEnd();
        }

        /// <summary>
        /// Stores the style and, once a GL context exists, sets the polygon mode for both faces.
        /// Mesh draws edges as lines, Wire draws vertices as points, and any other style fills.
        /// Later shapes also use this mode until it changes.
        /// </summary>
        protected internal void SetDrawStyle(SurfaceStyle csStyle)
        {
            // GL_POINT GL_LINE GL_FILL
            drawStyle = csStyle;

            if (gl != null)
            {
                if (csStyle == SurfaceStyle.Mesh)
                    Imports.glPolygonMode(Imports.GL_FRONT_AND_BACK, Imports.GL_LINE);
                else if (csStyle == SurfaceStyle.Wire)
                    Imports.glPolygonMode(Imports.GL_FRONT_AND_BACK, Imports.GL_POINT);
                else
                    Imports.glPolygonMode(Imports.GL_FRONT_AND_BACK, Imports.GL_FILL);
            }
        }

        /// <summary>
        /// Starts a frame after projection. It clears to the chart's back colour, also clearing the
        /// stencil buffer when UsesStencil is set. It picks smooth or flat shading and quadric
        /// normals from shadeQuality, then sets the model-view matrix and raises Init. Projection
        /// calls it after DoProjection, which leaves GL in projection-matrix mode; SetModelView
        /// switches back to model-view before drawing starts.
        /// </summary>
        private void InitMatrix()
        {
            Color c = this.BackColor;
            Imports.glClearColor(c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, 1.0F);

            // Dithering is off during the clear so the background fills with one exact colour,
            // then turned back on for drawing.
            Imports.glDisable(Imports.GL_DITHER);
            
            if (UsesStencil)
                Imports.glClear(Imports.GL_COLOR_BUFFER_BIT | Imports.GL_DEPTH_BUFFER_BIT | Imports.GL_STENCIL_BUFFER_BIT);
            else
                Imports.glClear(Imports.GL_COLOR_BUFFER_BIT + Imports.GL_DEPTH_BUFFER_BIT);

            Imports.glEnable(Imports.GL_DITHER);
            
            if (shadeQuality)
                Imports.glShadeModel(CanvasGL.GL_SMOOTH);
            else
                Imports.glShadeModel(CanvasGL.GL_FLAT);

            if (shadeQuality)
                Imports.gluQuadricNormals(Quadric(), CanvasGL.GLU_SMOOTH);
            else
                Imports.gluQuadricNormals(Quadric(), CanvasGL.GLU_FLAT);

            SetModelView();
            OnInit();
        }
        
        /// <summary>
        /// Enables lighting and light num. Ambient comes from aColor; diffuse and specular use a
        /// fixed 0.9 gray. The position (x, -y, -z) is flipped like the vertex helpers, and w = 1
        /// makes it a point light. The same array also sets the spot direction, of which GL reads
        /// the first three values. A spotDegrees of exactly 180 uses defaultLightSpot; any other
        /// value becomes the spot cutoff, which GL accepts from 0 to 90.
        /// </summary>
        internal void InitLight(uint num, float[] aColor, float[] aDiffuse, float[] aSpecular, 
                              double x, double y, double z, bool useDirection, float spotDegrees, int spotExponent)
        {
            // lights color is separate to objects color, so we set to a soft gray color here 
            float t = 0.9f;
            float a = 0.9f;
            float[] color = new float[4] { 0, 0, 0, 0 };
            
            Imports.glEnable(Imports.GL_LIGHTING);
            Imports.glEnable(num);
            color = aColor;
            Imports.glLightfv(num, Imports.GL_AMBIENT, color);
            
            color[0] = a; color[1] = a; color[2] = a; color[3] = 1.0f;
            Imports.glLightfv(num, Imports.GL_DIFFUSE, color);
            
            color[0] = t; color[1] = t; color[2] = t; color[3] = 1.0f;
            Imports.glLightfv(num, Imports.GL_SPECULAR, color);

            color[0] = Convert.ToSingle(x); color[1] = Convert.ToSingle(-y); color[2] = Convert.ToSingle(-z); color[3] = 1.0f;
            Imports.glLightfv(num, CanvasGL.GL_POSITION, color);

            Imports.glLightfv(num, Imports.GL_SPOT_DIRECTION, color);
            
            if (spotDegrees == 180.0f)
            {
                // not a spot
                Imports.glLightf(num, Imports.GL_SPOT_CUTOFF, defaultLightSpot);
            }
            else
            {
                Imports.glLightf(num, Imports.GL_SPOT_CUTOFF, spotDegrees);
            }

            Imports.glLighti(num, Imports.GL_SPOT_EXPONENT, spotExponent);
        }
        #endregion

        #region "2D Shapes"
        public override void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
        }

        public override void Arc(int x1, int y1, int x2, int y2, float startAngle, float sweepAngle)
        {
        }

        /// <summary>
        /// Rotates (x, y) back out of the arrow's aligned frame: x' = x cos + y sin and y' = -x sin
        /// + y cos, rounded. With cos 0 and sin 1, (3, 4) becomes (4, -3). It inverts the rotation
        /// Arrow applies to toPoint, so rotating that result back gives toPoint again.
        /// </summary>
        private Point CalcArrowPoint(double x, double y, double cosA, double sinA)
        {
            Point result = new Point(0, 0);

            result.X = Convert.ToInt32(Math.Round((x * cosA) + (y * sinA)));
            result.Y = Convert.ToInt32(Math.Round((-x * sinA) + (y * cosA)));
            return result;
        }

        /// <summary>
        /// Length of the vector (x, y); (3, 4) gives 5.
        /// </summary>
        private double TeeDistance(double x, double y)
        {
            return Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
        }

        /// <summary>
        /// Draws an arrow from fromPoint to toPoint at depth z. The tip is rotated into a frame
        /// where the arrow runs along x. Head base points are placed h back from the tip and half
        /// the head width to each side, then rotated back. A zero-length arrow draws nothing.
        /// Filled arrows use a shaft polygon and a triangular head; otherwise lines are drawn.
        /// </summary>
        public override void Arrow(bool filled, Point fromPoint, Point toPoint, int headWidth, int headHeight, int z)
        {
            double xx, yy, a, d2;
            int w, h;

            int dX, dY;

            dX = toPoint.X - fromPoint.X;
            dY = fromPoint.Y - toPoint.Y;		// Mirror Y

            double t = TeeDistance(dX, dY);

            if (t > 0)
            {
                w = headWidth;
                // The arrow length caps the head length: length 5 with headHeight 10 gives h = 5.
                h = Convert.ToInt32((Math.Min(Math.Round(t), headHeight)));

                double sinA = dY / t;
                double cosA = dX / t;

                xx = toPoint.X * cosA - toPoint.Y * sinA;
                yy = toPoint.X * sinA + toPoint.Y * cosA;

                a = xx - h;
                d2 = yy - (w / 2);

                Point P1 = CalcArrowPoint(a, d2, cosA, sinA);

                d2 = yy + (w / 2);
                Point P2 = CalcArrowPoint(a, d2, cosA, sinA);

                if (filled)
                {
                    // w / 4 is integer division performed before widening. headWidth 10 therefore
                    // gives a shaft 2 units to either side of the axis, while the head base spans
                    // 5 to either side.
                    double quarter = w / 4;
                    d2 = yy - quarter;
                    Point P3 = CalcArrowPoint(a, d2, cosA, sinA);

                    d2 = yy + quarter;
                    Point P4 = CalcArrowPoint(a, d2, cosA, sinA);

                    a = fromPoint.X * cosA - fromPoint.Y * sinA;
                    d2 = yy - quarter;
                    Point P5 = CalcArrowPoint(a, d2, cosA, sinA);

                    d2 = yy + quarter;

                    Point P6 = CalcArrowPoint(a, d2, cosA, sinA);

                    Point n = toPoint;
                    Polygon(z, P6, P5, P3, P4);
                    Polygon(z, P1, n, P2);
                }
                else
                {
                    // For an unfilled arrow: the shaft to the tip, one stroke on to P2, then a
                    // second stroke from the tip to P1.
                    MoveTo(fromPoint.X, fromPoint.Y, z);
                    LineTo(toPoint.X, toPoint.Y, z);
                    LineTo(P2.X, P2.Y, z);

                    MoveTo(toPoint.X, toPoint.Y, z);
                    LineTo(P1.X, P1.Y, z);
                }
            }
        }
        #endregion

        #region "Clip"
        public override void ClipEllipse(System.Drawing.Rectangle r)
        {
        }

        public override void ClipRectangle(System.Drawing.Rectangle r)
        {
        }

        public override void ClipPolygon(params Point[] p)
        {
        }
        #endregion

        /// <summary>
        /// Draws a box from double coordinates; note the parameter order left, right, top, bottom,
        /// unlike the integer overload. Each range is sorted and y and z are negated for GL. Six
        /// quads are then filled with culling on and texture coordinates up to iTextureRepeatX and
        /// iTextureRepeatY, and five edge loops are drawn with the pen. The front, back, left and
        /// right loops already include every bottom edge, so no bottom loop is needed.
        /// </summary>
        public void Cube(double left, double right, double top, double bottom, double z0, double z1, bool darkSides)
        {
            if (left > right)
            {
                double tmp = left;
                left = right;
                right = tmp;
            }
            if (top > bottom)
            {
                double tmp = top;
                top = bottom;
                bottom = tmp;
            }
            if (z0 > z1)
            {
                double tmp = z0;
                z0 = z1;
                z1 = tmp;
            }

            // Sorting happens before negation, so afterwards top >= bottom and z0 >= z1 in GL
            // terms; top 10 and bottom 50 become -10 and -50.
            top = -top;
            bottom = -bottom;
            z0 = -z0;
            z1 = -z1;

            if (this.Brush.Visible)
            {
                // Culling hides faces pointing away from the viewer. It relies on each quad's
                // corner order to mark its outside.
                Imports.glEnable(Imports.GL_CULL_FACE);
                this.SetColor(Brush.Color);
                SetBrushBitmap();

                Imports.glBegin(Imports.GL_QUADS);
                Imports.glNormal3i(0, 0, 1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(right, top, z0);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(left, top, z0);
                
                Imports.glNormal3i(-1, 0, 0);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(left, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(left, top, z0);

                Imports.glNormal3i(0, 0, -1);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(right, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(right, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(left, top, z1);

                Imports.glNormal3i(1, 0, 0);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(right, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(right, top, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(right, top, z0);
                
                Imports.glNormal3i(0, 1, 0);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(left, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(left, top, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(right, top, z0);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(right, top, z1);

                Imports.glNormal3i(0, -1, 0);
                Imports.glTexCoord2d(0, 0);
                Imports.glVertex3d(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3d(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3d(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3d(right, bottom, z1);
                Imports.glEnd();

                EndBrushBitmap();
                Imports.glDisable(Imports.GL_CULL_FACE);
            }

            if (this.Pen.Visible)
            {
                SetPen();

                // Front rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3d(left, bottom, z0);
                Imports.glVertex3d(right, bottom, z0);
                Imports.glVertex3d(right, top, z0);
                Imports.glVertex3d(left, top, z0);
                Imports.glEnd();

                //Back rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3d(left, top, z1);
                Imports.glVertex3d(left, bottom, z1);
                Imports.glVertex3d(right, bottom, z1);
                Imports.glVertex3d(right, top, z1);
                Imports.glEnd();

                // Right rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3d(right, top, z0);
                Imports.glVertex3d(right, top, z1);
                Imports.glVertex3d(right, bottom, z1);
                Imports.glVertex3d(right, bottom, z0);
                Imports.glEnd();

                // Left rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3d(left, top, z0);
                Imports.glVertex3d(left, bottom, z0);
                Imports.glVertex3d(left, bottom, z1);
                Imports.glVertex3d(left, top, z1);
                Imports.glEnd();

                // Top rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3d(right, top, z1);
                Imports.glVertex3d(right, top, z0);
                Imports.glVertex3d(left, top, z0);
                Imports.glVertex3d(left, top, z1);
                Imports.glEnd();
            }
        }

        /// <summary>
        /// Integer box in the base class's left, top, right, bottom order. It uses the same face
        /// and edge layout as the double overload, but also blends when the brush alpha is below
        /// 255. Culling stays enabled through the outline pass and is turned off at the very end,
        /// just before blending ends.
        /// </summary>
        public override void Cube(int left, int top, int right, int bottom, int z0, int z1, bool darkSides)
        {
            Imports.glEnable(Imports.GL_CULL_FACE);

            if (left > right)
                Utils.SwapInteger(ref left, ref right);
            if (top > bottom)
                Utils.SwapInteger(ref top, ref bottom);

            if (z0 > z1)
                Utils.SwapInteger(ref z0, ref z1);

            top = -top;
            bottom = -bottom;
            z0 = -z0;
            z1 = -z1;

            Imports.glCullFace(Imports.GL_CULL_FACE);

            if (this.Brush.Visible)
            {
                Color c = this.Brush.Color;

                if (c.A < 255)
                    this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

                this.SetColor(Brush.Color);
                SetBrushBitmap();

                Imports.glBegin(Imports.GL_QUADS);
                Imports.glNormal3i(0, 0, 1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(right, top, z0);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(left, top, z0);
                Imports.glNormal3i(-1, 0, 0);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(left, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(left, top, z0);
                Imports.glNormal3i(0, 0, -1);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(right, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(right, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(left, top, z1);
                Imports.glNormal3i(1, 0, 0);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(right, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(right, top, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(right, top, z0);
                Imports.glNormal3i(0, 1, 0);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(left, top, z1);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(left, top, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(right, top, z0);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(right, top, z1);
                Imports.glNormal3i(0, -1, 0);
                Imports.glTexCoord2f(0, 0);
                Imports.glVertex3i(right, bottom, z0);
                Imports.glTexCoord2d(0, iTextureRepeatY);
                Imports.glVertex3i(left, bottom, z0);
                Imports.glTexCoord2d(iTextureRepeatX, iTextureRepeatY);
                Imports.glVertex3i(left, bottom, z1);
                Imports.glTexCoord2d(iTextureRepeatX, 0);
                Imports.glVertex3i(right, bottom, z1);
                Imports.glEnd();

                EndBrushBitmap();
            }

            if (this.Pen.Visible)
            {
                SetPen();
                // Front rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3i(left, bottom, z0);
                Imports.glVertex3i(right, bottom, z0);
                Imports.glVertex3i(right, top, z0);
                Imports.glVertex3i(left, top, z0);
                Imports.glEnd();

                //Back rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3i(left, top, z1);
                Imports.glVertex3i(left, bottom, z1);
                Imports.glVertex3i(right, bottom, z1);
                Imports.glVertex3i(right, top, z1);
                Imports.glEnd();

                // Right rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3i(right, top, z0);
                Imports.glVertex3i(right, top, z1);
                Imports.glVertex3i(right, bottom, z1);
                Imports.glVertex3i(right, bottom, z0);
                Imports.glEnd();

                // Left rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3i(left, top, z0);
                Imports.glVertex3i(left, bottom, z0);
                Imports.glVertex3i(left, bottom, z1);
                Imports.glVertex3i(left, top, z1);
                Imports.glEnd();

                // Top rect
                Imports.glBegin(Imports.GL_LINE_LOOP);
                Imports.glVertex3i(right, top, z1);
                Imports.glVertex3i(right, top, z0);
                Imports.glVertex3i(left, top, z0);
                Imports.glVertex3i(left, top, z1);
                Imports.glEnd();
            }
            Imports.glDisable(Imports.GL_CULL_FACE);

            this.EndBlending();
        }

        protected override void DoDrawString(int x, int y, string text, ChartBrush aBrush)
        {
            DrawString(text); 
        }

        /// <summary>
        /// Draws s with display lists based at 1, using 16-bit character codes, so character c
        /// calls list 1 + c ('A', 65, calls 66). The drawing happens inside the state saved by Push
        /// and restored by Pop.
        /// </summary>
        public void DrawString(string s)
        {
            Push();
            Imports.glListBase(1);
            Imports.glCallLists(s.Length, Imports.GL_UNSIGNED_SHORT, s);
            Pop();
        }

        /// <summary>
        /// Saves the colour-buffer, enable and depth-buffer attribute groups and the matrix. It
        /// then binds texture 1 with additive blending (source alpha, one) and turns depth writes
        /// off, so drawn text adds onto what lies behind it without hiding later geometry. Pop
        /// restores all of these.
        /// </summary>
        protected virtual void Push()
        {
            Imports.glPushAttrib(Imports.GL_COLOR_BUFFER_BIT | Imports.GL_ENABLE_BIT | Imports.GL_DEPTH_BUFFER_BIT);
            Imports.glPushMatrix();
            Imports.glEnable(Imports.GL_TEXTURE_2D);
            Imports.glBindTexture(Imports.GL_TEXTURE_2D, 1);
            Imports.glEnable(Imports.GL_BLEND);
            Imports.glBlendFunc(Imports.GL_SRC_ALPHA, Imports.GL_ONE);
            Imports.glDepthMask(0);	  //GL_FALSE
        }

        protected virtual void Pop()
        {
            Imports.glPopMatrix();
            Imports.glPopAttrib();
            // The texture binding is not part of the saved attribute groups, so it is reset to 0
            // explicitly.
            Imports.glBindTexture(Imports.GL_TEXTURE_2D, 0);
        }

        public override void Draw(int x, int y, Image image)
        {
        }

        public override void Draw(System.Drawing.Rectangle destRect, System.Drawing.Rectangle srcRect, Image image, bool transparent)
        {
        }

        public override void DrawBeziers(params Point[] p)
        {
        }

        #region "Ellispoids"
        /// <summary>
        /// Draws a sphere of the given radius centred at chart (x, y, z), with y and z negated in
        /// the translation like the vertex helpers. The fill uses the shared quadric with culling
        /// and the brush texture. The pen pass draws the same sphere as lines and then switches the
        /// quadric back to filled for later users. Blending is ended and the matrix restored in all
        /// cases.
        /// </summary>
        public override void Sphere(int x, int y, int z, double radius)
        {
            Imports.glPushMatrix();
            
            Imports.glTranslated(x, -y, -z);

            if (this.Brush.Visible)
            {
                Color c = this.Brush.Color;

                if (c.A < 255)
                    this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

                SetColor(Brush.Color);
                Imports.glEnable(Imports.GL_CULL_FACE);
                SetBrushBitmap();
                Imports.gluSphere(Quadric(), radius, teeSphereSlices, teeSphereStacks);
                EndBrushBitmap();
                Imports.glDisable(Imports.GL_CULL_FACE);
            }

            if (this.Pen.Visible)
            {
                SetPen();
                Imports.gluQuadricDrawStyle(Quadric(), CanvasGL.GLU_LINE);
                Imports.gluSphere(Quadric(), radius, teeSphereSlices, teeSphereStacks);
                Imports.gluQuadricDrawStyle(Quadric(), CanvasGL.GLU_FILL);
            }

            this.EndBlending();

            Imports.glPopMatrix();
        }

        /// <summary>
        /// Draws a sphere centred in the box with a radius of half its width, using integer
        /// division. x from 10 to 31 gives centre 20 and radius 10; the box height only sets the y
        /// centre.
        /// </summary>
        public override void SphereEnh(int x1, int y1, int x2, int y2, int z)
        {
            Sphere(x1 + (x2 - x1) / 2, y1 + (y2 - y1) / 2, z, (x2 - x1) / 2);
        }

        public override void EllipseEnh(int x1, int y1, int x2, int y2, int z)
        {
            Sphere(x1 + (x2 - x1) / 2, y1 + (y2 - y1) / 2, z, (x2 - x1) / 2);
        }

        public override void Ellipse(int x1, int y1, int x2, int y2)
        {
            Ellipse(x1, y1, x2, y2, 0);
        }

        /// <summary>
        /// Draws an ellipse in the box at depth z, with radii and centre computed by integer
        /// division. A point at angle a lies at (cx + rx sin a, cy - ry cos a), so a = 0 is the top
        /// and a = π/2 the right side. For example, centre (50, 50) with radii 20 and 10 puts the
        /// π/2 point at (70, 50). Steps are π/10, and the fill's triangle fan from the centre runs
        /// t from 0 to 20, a full turn.
        /// </summary>
        public override void Ellipse(int x1, int y1, int x2, int y2, int z)
        {
            int XRadius = (x2 - x1) / 2;
            int YRadius = (y2 - y1) / 2;
            int tmpCX = (x2 + x1) / 2;
            int tmpCY = (y2 + y1) / 2;
            double Sinus, Cosinus;
            int t;

            const double TeeAngleStep = 10;
            const double StepAngle = Math.PI / TeeAngleStep;
            
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                // The outline samples t from 0 to 18, and the line loop joins the last sample back
                // to the first.
                for (t = 0; t <= 18; t++)
                {
                    Utils.SinCos(t * StepAngle, out Sinus, out Cosinus);
                    TeeVertex3D(tmpCX + Utils.Round(XRadius * Sinus),
                                tmpCY - Utils.Round(YRadius * Cosinus), z);
                }
                Imports.glEnd();
            }
            if (this.Brush.Visible)
            {
                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                SetColor(Brush.Color);
                TeeNormal(0, 0, -1);
                TeeVertex3D(tmpCX, tmpCY, z);        // center
                for (t = 0; t <= Math.Round(TeeAngleStep * 2); t++)
                {
                    Utils.SinCos(t * StepAngle, out Sinus, out Cosinus);
                    TeeVertex3D(tmpCX + Utils.Round(XRadius * Sinus),
                            tmpCY - Utils.Round(YRadius * Cosinus), z);
                }
                Imports.glEnd();
            }
        }
        #endregion

        #region "2D Shapes"
        public override void EraseBackground(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// Uses the chart's current Brush for colour, texture and gradient. A visible gradient
        /// replaces the plain quad, and a brush image is bound around either one.
        /// </summary>
        public override void FillRectangle(System.Drawing.Brush brush, int x, int y, int width, int height)
        {
            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                if (!GradientFill(new Rectangle(x, y, width, height)))
                    InternalRect(new Rectangle(x, y, width, height));
                EndBrushBitmap();
            }
        }

        public override void FillRegion(System.Drawing.Brush brush, System.Drawing.Region region)
        {
        }
        #endregion


        #region "Projection code"
        /// <summary>
        /// Prepares a frame. It records the chart size, the centre of r and the maximum depth, and
        /// sets the viewport to the whole chart. It then builds the projection, re-applies the
        /// polygon mode, and calls InitMatrix to clear the buffers and set the model-view matrix.
        /// </summary>
        public override void Projection(int maxDepth, System.Drawing.Rectangle r)
        {
            width = chart.Width;
            height = chart.Height;

            XCenter = r.Left + (r.Width / 2);
            YCenter = r.Top + (r.Height / 2);

            depth = maxDepth;

            Imports.glViewport(0, 0, width, height);

            DoProjection();
            SetDrawStyle(drawStyle);
            InitMatrix();
        }

        /// <summary>
        /// Lower bound on the perspective percent: a perspective of 2 is treated as 6 in both
        /// CalcPerspective and DoProjection.
        /// </summary>
        private int teeMinPerspective = 6;

        /// <summary>
        /// Perspective factor for zoom. In 3D non-orthogonal views it is max(6, perspective) / 100,
        /// so 15 gives 0.15; otherwise it is 1.
        /// </summary>
        private double CalcPerspective()
        {
            if (is3D && (!aspect.Orthogonal))
                return Math.Max(teeMinPerspective, aspect.Perspective) * 0.01;
            else
                return 1.0;
        }

        /// <summary>
        /// Zoom divisor shared by SetModelView and DoProjection: 2 * max(1, zoom) *
        /// CalcPerspective(). Zoom 100 gives 200 when orthogonal and 30 at perspective 15. A zoom
        /// below 1 counts as 1.
        /// </summary>
        private double CalcZoom()
        {
            return 2 * Math.Max(1, aspect.Zoom) * CalcPerspective();
        }

        /// <summary>
        /// Loads the projection matrix. For picking, it first restricts drawing to a 5 x 5 pixel
        /// box around (x, y). 2D and orthogonal views get an orthographic projection; other views
        /// get a perspective projection, with the far plane derived from the chart depth. GL is
        /// left in projection-matrix mode.
        /// </summary>
        unsafe public void DoProjection(bool DoPick, int x, int y)
        {
            double tmpFactor;
            int[] vals = new int[4];
            Imports.glMatrixMode(Imports.GL_PROJECTION);
            Imports.glLoadIdentity();
            
            if (DoPick)
            {
                fixed (int* pVals = &vals[0])
                {
                    Imports.glGetIntegerv(Imports.GL_VIEWPORT, pVals);
                }
                // GL viewport y starts at the bottom, so the window y is flipped as height - y. y
                // 100 in a 400-high chart picks around GL y 300.
                Imports.gluPickMatrix(x, height - y, 5, 5, vals);
            }

            int maxDepth;
            // Depth budget for the far plane: 400 * (depth + 1), so depth 100 gives 40400.
            maxDepth = (int)Math.Round((200 * (depth + 1)) * 2.0);
            
            if (!is3D || aspect.Orthogonal)
            {
                double HW = width * 0.5;
                double HH = height * 0.5;
                // Zoom shrinks the visible volume: zoom 100 gives a factor of 1, so an
                // 800-pixel-wide chart sees x from -400 to 400, and the far plane lies at twice
                // the camera distance.
                tmpFactor = 200 / CalcZoom();
                Imports.glOrtho(-HW * tmpFactor, HW * tmpFactor, -HH * tmpFactor, HH * tmpFactor, -0.1, tmpFactor * 2 * maxDepth);
            }
            else
            {
                Imports.glEnable(Imports.GL_DEPTH_TEST);
                // Far-plane scale, at least 1. Zoom 100 at perspective 15 gives 100 / 30, about
                // 3.33.
                tmpFactor = 100 / CalcZoom();
                
                if (tmpFactor < 1)
                    tmpFactor = 1;

                int p = aspect.Perspective;
                int t = Math.Max(teeMinPerspective,p);
                {
                    // The field of view in degrees is half the clamped perspective percent, so 15
                    // gives 7.5. The near plane is 2 and the far plane 5 * tmpFactor * maxDepth,
                    // about 673,000 for depth 100 in that example.
                    double a = 0.5 * t;

                    Imports.gluPerspective(a, Convert.ToDouble(width) / Convert.ToDouble(height), 2.0, 5 * tmpFactor * maxDepth);
                }
            }
        }

        public void DoProjection()
        {
            this.DoProjection(false, 0, 0);
        }

        /// <summary>
        /// Undoes DisableRotation by popping the projection and model-view matrices it pushed, so
        /// the two calls must be paired. In 3D it re-enables depth testing and lighting. GL is left
        /// in model-view mode.
        /// </summary>
        public override void EnableRotation()
        {
            Imports.glMatrixMode(Imports.GL_PROJECTION);
            Imports.glPopMatrix();
            Imports.glMatrixMode(Imports.GL_MODELVIEW);
            Imports.glPopMatrix();

            if (is3D)
            {
                Imports.glEnable(Imports.GL_DEPTH_TEST);
                Imports.glEnable(Imports.GL_LIGHTING);
            }
        }

        /// <summary>
        /// Switches to flat pixel drawing. It pushes both matrices, then loads a pixel orthographic
        /// projection and an identity model-view translated up by the chart height. In 3D it
        /// disables depth testing and lighting; depth and the chart centre are reset.
        /// EnableRotation must follow to pop the matrices.
        /// </summary>
        public override void DisableRotation()
        {
            Imports.glMatrixMode(Imports.GL_PROJECTION);
            Imports.glPushMatrix();
            Imports.glLoadIdentity();
            
            depth = 0;  

            Imports.glOrtho(0, width + 1, 0, height + 1, 0.1, -400);
            Imports.glMatrixMode(Imports.GL_MODELVIEW);

            Imports.glPushMatrix();
            Imports.glLoadIdentity();

            if (is3D)
            {
                Imports.glDisable(Imports.GL_DEPTH_TEST);
                Imports.glDisable(Imports.GL_LIGHTING);
            }

            XCenter = (Chart.ChartBounds.Right + Chart.ChartBounds.Left) / 2;
            YCenter = (Chart.ChartBounds.Top + Chart.ChartBounds.Bottom) / 2;
            // The vertex helpers negate y, so this shift maps chart y 0 to GL y = height at the
            // top and chart y = height to GL y 0 at the bottom.
            Imports.glTranslatef(0, height, 0);
        }

        /// <summary>
        /// Fills and outlines the polygon at depth 0 from double-precision points.
        /// </summary>
        public override void Polygon(params PointDouble[] p)
        {
            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_POLYGON);

                TeeNormal(0, 0, -1);
                AddPolygon2DPoints(0, p);
                Imports.glEnd();
                EndBrushBitmap();
            }
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                AddPolygon2DPoints(0, p);
                Imports.glEnd();
            }
        }
        #endregion

        #region "Cylinder and Pie code"
        /// <summary>
        /// Delegates to the full overload with two newly constructed ChartBrush objects for the end
        /// caps.
        /// </summary>
        protected override void InternalCylinder(bool vertical, Rectangle r, int z0, int z1, bool dark3D, int conePercent)
        {
            ChartBrush side1 = new ChartBrush(base.Chart, false);
            ChartBrush side2 = new ChartBrush(base.Chart, false);

            InternalCylinder(vertical, r, z0, z1, dark3D, conePercent, side1, side2);
        }

        /// <summary>
        /// Draws a cylinder or cone along the vertical or horizontal axis of r. The rectangle is
        /// normalised, noting whether it was given inverted, and the matrix is moved so GLU's +z
        /// axis runs from one end of r to the other. The body goes from coneRadius at the start to
        /// len at the far end. The end caps use side1 and side2 when those are visible, and the
        /// main brush otherwise.
        /// </summary>
        protected void InternalCylinder(bool vertical, Rectangle r, int z0, int z1, bool dark3D, int conePercent, ChartBrush side1, ChartBrush side2)
        {
            bool k;
            bool s2 = false;
            bool reversed = false;

            int windowHeight;
            int coneRadius;
            int numPointsCircle;
            int left = r.Left;
            int right = r.Right;
            int top = r.Top;
            int bottom = r.Bottom;
            Imports.glPushMatrix();

            // The radius starts as half the depth range and is then capped by half the rectangle's
            // cross dimension; depth 40 and width 30 give 15.
            int len = Math.Abs(z1 - z0) / 2;

            if (left > right)
            {
                reversed = true;
                Utils.SwapInteger(ref left, ref right);
            }

            if (r.Top > r.Bottom)
            {
                reversed = true;
                Utils.SwapInteger(ref top, ref bottom);
            }

            if (z0 > z1)
                Utils.SwapInteger(ref z0, ref z1);

            if (vertical)
            {
                len = Math.Min((right - left) / 2, len);

                // Rotating 90 degrees about x turns GLU's +z into GL -y, which points down the
                // chart, so an upright cylinder grows from the top edge to the bottom. An inverted
                // rect starts at the bottom and uses 270 degrees to grow upward.
                if (reversed)
                {
                    Imports.glTranslated((left + right) / 2, -bottom, -(z0 + z1) / 2);
                    Imports.glRotated(270, 1, 0, 0);
                }
                else
                {
                    Imports.glTranslated((left + right) / 2, -top, -(z0 + z1) / 2);
                    Imports.glRotated(90, 1, 0, 0);
                }
                windowHeight = bottom - top;
            }
            else
            {
                len = Math.Min((bottom - top) / 2, len);
                // Rotating 270 degrees about y turns +z into -x, so the cylinder grows from the
                // right edge leftward. An inverted rect starts at the left and uses 90 degrees to
                // grow rightward.
                if (reversed)
                {
                    Imports.glTranslated(left, -(top + bottom) / 2, -(z0 + z1) / 2);
                    Imports.glRotated(90, 0, 1, 0);
                }
                else
                {
                    Imports.glTranslated(right, -(top + bottom) / 2, -(z0 + z1) / 2);
                    Imports.glRotated(270, 0, 1, 0);
                }
                windowHeight = right - left;
            }

            // Start radius as a percentage of len, rounded: 50 percent of 20 gives 10. 100 gives
            // len exactly, and 0 gives a point.
            if (conePercent == 100)
                coneRadius = len;
            else
                coneRadius = Convert.ToInt32(Math.Round(0.01 * conePercent * len));

            // Slices around the axis: six per unit of radius, at most 16. Radius 2 gives 12, and 3
            // or more gives 16.
            numPointsCircle = Math.Min(16, 6 * len);

            if (this.Brush.Visible)
            {
                k = side1.Visible;
                s2 = side2.Visible;

                // draw cilinder
                if (k == true)
                    if (s2 == true)
                        Imports.glEnable(CanvasGL.GL_CULL_FACE);

                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.gluCylinder(Quadric(), coneRadius, len, windowHeight, numPointsCircle, CylinderStacks);
                EndBrushBitmap();
                // draw upper disk
                if (conePercent != 0)
                {
                    if (k == true)
                    {
                        SetColor(side1.Color);
                        SetBrushBitmap(side1);
                    }
                    else
                    {
                        SetColor(Brush.Color);
                        SetBrushBitmap();
                    }

                    // GLU_INSIDE flips the disk's normals toward -z, away from the body, and is
                    // reset afterwards so later quadrics face outward. This cap is skipped when
                    // conePercent is 0, since the start is then a point.
                    Imports.gluQuadricOrientation(Quadric(), CanvasGL.GLU_INSIDE);
                    Imports.gluDisk(Quadric(), 0, coneRadius, numPointsCircle, CylinderStacks);
                    Imports.gluQuadricOrientation(Quadric(), CanvasGL.GLU_OUTSIDE);
                    EndBrushBitmap();
                }

                /*** draw lower disk ***/
                if (s2 == true)
                {
                    SetColor(side2.Color);
                    SetBrushBitmap(side2);
                }
                else
                {
                    SetColor(Brush.Color);
                    SetBrushBitmap();
                }

                // The far cap is drawn at windowHeight along the axis, with radius len, inside its
                // own pushed matrix.
                Imports.glPushMatrix();
                Imports.glTranslated(0, 0, windowHeight);
                Imports.gluDisk(Quadric(), 0, len, numPointsCircle, CylinderStacks);
                Imports.glPopMatrix();

                EndBrushBitmap();
                Imports.glDisable(CanvasGL.GL_CULL_FACE);
            }

            if (this.Pen.Visible)
            {
                SetPen();
                Imports.gluQuadricDrawStyle(Quadric(), CanvasGL.GLU_LINE);
                // The wireframe is half a unit larger in both radii and in length, placing its
                // lines just outside the filled body; it uses 6 stacks.
                Imports.gluCylinder(Quadric(), coneRadius + 0.5, len + 0.5, windowHeight + 0.5, numPointsCircle, 6);
                Imports.gluQuadricDrawStyle(Quadric(), CanvasGL.GLU_FILL);
            }
            Imports.glPopMatrix();
        }
        #endregion

        #region "Rectangle and Line code"
        /// <summary>
        /// Fills r through FillRectangle (gradient or plain) and outlines it at depth 0.
        /// </summary>
        public override void Rectangle(Rectangle r)
        {
            if (this.Brush.Visible)
                FillRectangle(Brush.DrawingBrush, r.X, r.Y, r.Width, r.Height);
            
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex2D(r.Left, r.Top);
                TeeVertex2D(r.Right, r.Top);
                TeeVertex2D(r.Right, r.Bottom);
                TeeVertex2D(r.Left, r.Bottom);
                Imports.glEnd();
            }
        }

        /// <summary>
        /// Draws the wall at x = left spanning top to bottom and z0 to z1. The outline comes first,
        /// then the fill facing +x with texture corners mapped over the wall.
        /// </summary>
        public override void RectangleZ(int left, int top, int bottom, int z0, int z1)
        {
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex3D(left, top, z0);
                TeeVertex3D(left, bottom, z0);
                TeeVertex3D(left, bottom, z1);
                TeeVertex3D(left, top, z1);
                Imports.glEnd();
            }

            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_QUADS);
                TeeNormal(1, 0, 0);
                Imports.glTexCoord2f(0, 1);
                TeeVertex3D(left, top, z0);
                Imports.glTexCoord2f(1, 1);
                TeeVertex3D(left, bottom, z0);
                Imports.glTexCoord2f(1, 0);
                TeeVertex3D(left, bottom, z1);
                Imports.glTexCoord2f(0, 0);
                TeeVertex3D(left, top, z1);
                Imports.glEnd();
                
                EndBrushBitmap();
            }
        }

        /// <summary>
        /// Draws the horizontal face at y = top spanning left to right and z0 to z1. The face is
        /// filled when the brush is visible, and its outline is drawn with the current pen settings
        /// in every case.
        /// </summary>
        public override void RectangleY(int left, int top, int right, int z0, int z1)
        {
            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_QUADS);
                TeeNormal(0, 1, 0);
                TeeVertex3D(left, top, z1);
                TeeVertex3D(right, top, z1);
                TeeVertex3D(right, top, z0);
                TeeVertex3D(left, top, z0);
                Imports.glEnd();
                EndBrushBitmap();
            }

            SetPen();
            Imports.glBegin(Imports.GL_LINE_LOOP);
            TeeVertex3D(left, top, z0);
            TeeVertex3D(right, top, z0);
            TeeVertex3D(right, top, z1);
            TeeVertex3D(left, top, z1);
            Imports.glEnd();
        }

        public override void Rectangle(Rectangle r, int z)
        {
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex3D(r.Left, r.Top, z);
                TeeVertex3D(r.Right, r.Top, z);
                TeeVertex3D(r.Right, r.Bottom, z);
                TeeVertex3D(r.Left, r.Bottom, z);
                Imports.glEnd();
            }

            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);

                // A brush without an image gets the plain quad; with an image, StretchDraw draws a
                // single unwrapped copy of it.
                if (Brush.Image == null)
                    InternalRect(r, z);
                else
                    StretchDraw(r, Brush, z, ThreeDPlane.XY);
            }
        }

        protected override bool GetSupports3DText()
        {
            return true;
        }

        public override void HorizontalLine(int left, int right, int y, int z)
        {
            MoveTo(left, y, z);
            LineTo(right, y, z);
        }

        public override void VerticalLine(int x, int top, int bottom, int z)
        {
            MoveTo(x, top, z);
            LineTo(x, bottom, z);
        }

        public override void HorizontalLine(int left, int right, int y)
        {
            MoveTo(left, y);
            LineTo(right, y);
        }

        /// <summary>
        /// Plots one point in the given colour at (x, y, z), only while the pen is visible.
        /// </summary>
        public override void Pixel(int x, int y, int z, Color color)
        {
            if (this.Pen.Visible)
            {
                Imports.glBegin(Imports.GL_POINTS);
                SetColor(color);
                TeeVertex3D(x, y, z);
                Imports.glEnd();
            }
        }

        /// <summary>
        /// Draws a connected line strip at depth 0; an empty array draws nothing.
        /// </summary>
        public override void Polyline(params Point[] p)
        {
            int count = p.GetLength(0);
            if (count > 0)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_STRIP);
                for (int i = 0; i < count; i++)
                    TeeVertex2D(p[i].X, p[i].Y);
                Imports.glEnd();
                // Afterwards the pen position is the first point of the strip.
                fX = p[0].X;
                fY = p[0].Y;
            }
        }

        public override void Polyline(int z, params Point[] p)
        {
        }

        public override void RotateLabel(int x, int y, string text, double rotDegree)
        {
            RotateLabel(x, y, 0, text, rotDegree);
        }

        /// <summary>
        /// Rotates by angle degrees about -x, so a positive angle turns the opposite way from the
        /// same angle about +x.
        /// </summary>
        public override void Elevate(int angle)
        {
            Imports.glRotated(angle, -1, 0, 0);
        }

        public override void Rotate(int angle)
        {
        }

        /// <summary>
        /// Passes the offsets straight to GL, without the y and z negation the vertex helpers
        /// apply.
        /// </summary>
        public override void Translate(int x, int y, int z)
        {
            Imports.glTranslated(x, y, z);
        }

        public override void PopMatrix()
        {
            Imports.glPopMatrix();
        }

        public override void PushMatrix()
        {
            Imports.glPushMatrix();
        }

        /// <summary>
        /// Rotates around the anchor point: translate to (x, -y), rotate about z, then translate
        /// back. TextOut applies the depth with its own flip and offset inside.
        /// </summary>
        public override void RotateLabel(int x, int y, int z, string text, double rotDegree)
        {
            Imports.glPushMatrix();
            Imports.glTranslated(x, -y, 0);
            Imports.glRotated(rotDegree, 0, 0, 1);
            Imports.glTranslated(-x, y, 0);
            TextOut(x, y, z, text);
            Imports.glPopMatrix();
        }

        public override void UnClip()
        {
        }

        public override void ClearClipRegions()
        {
        }

        public override void SetClipRegion(Region region)
        {
        }

        public override void SetClipRegion(Region region, bool intersect)
        {
        }

        public override void VerticalLine(int x, int top, int bottom)
        {
            MoveTo(x, top);
            LineTo(x, bottom);
        }

        public override void Line(int x0, int y0, int z0, int x1, int y1, int z1)
        {
            MoveTo(x0, y0, z0);
            LineTo(x1, y1, z1);
        }

        /// <summary>
        /// Draws one segment at depth z and leaves the pen position at its end.
        /// </summary>
        public override void Line(int x0, int y0, int x1, int y1, int z)
        {
            SetPen();
            Imports.glBegin(Imports.GL_LINES);
            TeeVertex3D(x0, y0, z);
            TeeVertex3D(x1, y1, z);
            Imports.glEnd();
            fX = x1;
            fY = y1;
            fZ = z;
        }

        public override void Line(double x0, double y0, double x1, double y1)
        {
            Line(Utils.Round(x0), Utils.Round(y0), Utils.Round(x1), Utils.Round(y1));
        }

        public override void Line(int x0, int y0, int x1, int y1)
        {
            MoveTo(x0, y0);
            LineTo(x1, y1);
        }

        /// <summary>
        /// Draws from the stored pen position to (x, y) at depth 0 and moves the position there; fZ
        /// is left unchanged.
        /// </summary>
        public override void LineTo(int x, int y)
        {
            SetPen();
            Imports.glBegin(Imports.GL_LINES);
            TeeVertex2D(fX, fY);
            TeeVertex2D(x, y);
            Imports.glEnd();
            fX = x;
            fY = y;
        }

        public override void LineTo(Point3D p)
        {
            LineTo(p.X, p.Y, p.Z);
        }

        /// <summary>
        /// Draws from (fX, fY, fZ) to (x, y, z). A 2D MoveTo does not update fZ, so a 3D path
        /// should start with a 3D MoveTo.
        /// </summary>
        public override void LineTo(int x, int y, int z)
        {
            SetPen();
            Imports.glBegin(Imports.GL_LINES);
            TeeVertex3D(fX, fY, fZ);
            TeeVertex3D(x, y, z);
            Imports.glEnd();
            fX = x;
            fY = y;
            fZ = z;
        }

        public override void MoveTo(int x, int y)
        {
            fX = x;
            fY = y;
        }

        public override void MoveTo(Point3D p)
        {
            MoveTo(p.X, p.Y, p.Z);
        }

        public override void MoveTo(int x, int y, int z)
        {
            fX = x;
            fY = y;
            fZ = z;
        }

        public override void MoveTo(Point p, int z)
        {
            MoveTo(p.X, p.Y, z);
        }

        /// <summary>
        /// No projection happens here: x and y are copied and z is ignored, since GL's matrices
        /// place 3D points at draw time.
        /// </summary>
        public override void Calc3DPos(ref Point p, int x, int y, int z)
        {
            p.X = x;
            p.Y = y;
        }

        /// <summary>
        /// Draws a polygon.
        /// </summary>
        public override void Polygon(params Point[] p)
        {
            this.Polygon(0, p);
        }

        /// <summary>
        /// Fills the polygon at depth z with the brush colour and image, then outlines it when the
        /// pen is visible.
        /// </summary>
        public override void Polygon(int z, params Point[] p)
        {
            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_POLYGON);

                TeeNormal(0, 0, -1);
                AddPolygon2DPoints(z, p);
                Imports.glEnd();
                EndBrushBitmap();
            }
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                AddPolygon2DPoints(z, p);
                Imports.glEnd();
            }
        }

        public override void PrepareDrawImage()
        {
        }

        protected override void TransparentEllipse(int x1, int y1, int x2, int y2)
        {
        }

        #endregion

        #region "GL Specials"

        public override void DrawPath(Pen pen, GraphicsPath path)
        {
        }

        /// <summary>
        /// Builds the curved rim of a slice as a quad strip, taking the rim point at heights z1 and
        /// z0 for each of numSliceParts + 1 angles. The pen draws only the edge at the first angle.
        /// </summary>
        private void DrawSides(int z0, int z1, int numSliceParts, double tmpYRadius, double tmpXRadius, double startAngle, double piStep)
        {
            int i;
            int tmpX = 0;
            int tmpY = 0;

            Imports.glBegin(Imports.GL_QUAD_STRIP);
            SetColor(Brush.Color);
            SetBrushBitmap();
            TeeNormal(0, 1, 0);
            for (i = 0; i <= numSliceParts; i++)
            {
                GetXY(i, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
                TeeVertex3D(tmpX, z1, tmpY);
                TeeVertex3D(tmpX, z0, tmpY);
            }
            Imports.glEnd();
            EndBrushBitmap();

            if (this.Pen.Visible)
            {
                GetXY(0, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
                MoveTo(tmpX, z0, tmpY);
                LineTo(tmpX, z1, tmpY);
            }
        }

        /// <summary>
        /// Builds the slice's two radial walls and its rim as one quad strip by bracketing the rim
        /// points with the centre. The sequence is centre, rim point 0, ..., rim point
        /// numSliceParts, centre, each at heights z1 and z0. The pen draws the vertical edges at
        /// the centre and at both ends of the rim.
        /// </summary>
        private void DrawCover(int z0, int z1, int numSliceParts, double tmpYRadius, double tmpXRadius, double startAngle, double piStep)
        {
            int i;
            int tmpX = 0;
            int tmpY = 0;
            int tmpCX = 0;
            int tmpCY = 0;

            SetColor(Brush.Color);
            SetBrushBitmap();
            Imports.glBegin(Imports.GL_QUAD_STRIP);
            TeeNormal(0, 1, 0);
            
            for (i = 0; i <= numSliceParts; i++)
            {
                // GetXY with zero radii returns (0, 0), the slice centre.
                if (i == 0)
                {
                    // Center
                    GetXY(i, ref tmpCX, ref tmpCY, 0, 0, startAngle, piStep);
                    TeeVertex3D(tmpCX, z1, tmpCY);
                    TeeVertex3D(tmpCX, z0, tmpCY);
                }

                GetXY(i, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
                TeeVertex3D(tmpX, z1, tmpY);
                TeeVertex3D(tmpX, z0, tmpY);

                if (i == numSliceParts)
                {
                    // Center
                    GetXY(i, ref tmpCX, ref tmpCY, 0, 0, startAngle, piStep);
                    TeeVertex3D(tmpCX, z1, tmpCY);
                    TeeVertex3D(tmpCX, z0, tmpCY);
                }
            }
            Imports.glEnd();
            EndBrushBitmap();

            if (this.Pen.Visible)
            {
                GetXY(0, ref tmpX, ref tmpY, 0, 0, startAngle, piStep);
                MoveTo(tmpX, z0, tmpY);
                LineTo(tmpX, z1, tmpY);

                GetXY(0, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
                MoveTo(tmpX, z0, tmpY);
                LineTo(tmpX, z1, tmpY);

                GetXY(numSliceParts, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
                MoveTo(tmpX, z0, tmpY);
                LineTo(tmpX, z1, tmpY);
            }
        }
        /// <summary>
        /// Rim point t lies at angle π/2 + startAngle + t * piStep radians, with x = xRadius * sin
        /// and y = yRadius * cos, truncated toward zero. With startAngle 0, t = 0 gives (xRadius,
        /// 0).
        /// </summary>
        private void GetXY(int t, ref int x, ref int y, double tmpYRadius, double tmpXRadius, double startAngle, double piStep)
        {
            double Sinus, Cosinus;
            double a1 = Math.PI * 0.5 + startAngle + (t * piStep);	// <-- Clockwise

            Sinus = Math.Sin(a1);
            Cosinus = Math.Cos(a1);
            x = (int)(tmpXRadius * Sinus);
            y = (int)(tmpYRadius * Cosinus);
        }

        private void DrawSliceStep(int t, int z, double tmpYRadius, double tmpXRadius, double startAngle, double piStep)
        {
            int tmpX = 0;
            int tmpY = 0;
            GetXY(t, ref tmpX, ref tmpY, tmpYRadius, tmpXRadius, startAngle, piStep);
            TeeVertex3D(tmpX, z, tmpY);
        }

        /// <summary>
        /// Draws one flat cap of the slice at height z. The outline loop comes first, then a
        /// triangle fan filled with the brush, with the normal pointing along y by aNormal (1 or
        /// -1).
        /// </summary>
        private void DrawPieSlice(int z, int z0, int z1, int aNormal,
                         int numSliceParts, double tmpYRadius, double tmpXRadius,
                         double startAngle, double piStep)
        {
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                DrawSlice(z, z1, numSliceParts, tmpYRadius, tmpXRadius, startAngle, piStep);
                Imports.glEnd();
            }

            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                TeeNormal(0, aNormal, 0);
                DrawSlice(z, z1, numSliceParts, tmpYRadius, tmpXRadius, startAngle, piStep);
                Imports.glEnd();
                EndBrushBitmap();
            }
        }

        /// <summary>
        /// Emits the centre at height z, then the rim points. The order is forward when z equals z1
        /// and reversed otherwise, so the two caps wind in opposite directions and each shows its
        /// front face outward under culling.
        /// </summary>
        private void DrawSlice(int z, int z1, int numSliceParts, double tmpYRadius, double tmpXRadius,
                         double startAngle, double piStep)
        {
            int numSteps = 0;

            TeeVertex3D(0, z, 0);

            if (z == z1)
                for (numSteps = 0; numSteps <= numSliceParts; numSteps++)
                    DrawSliceStep(numSteps, z, tmpYRadius, tmpXRadius, startAngle, piStep);
            else
                for (numSteps = numSliceParts; numSteps >= 0; numSteps--)
                    DrawSliceStep(numSteps, z, tmpYRadius, tmpXRadius, startAngle, piStep);
        }

        /// <summary>
        /// Draws a 3D pie slice at chart centre (xCenter, yCenter), with angles in radians split
        /// into 64 steps. The translation applies xOffset in x and yOffset against z0. A 180 degree
        /// turn about x then cancels the helpers' y and z negation, so a rim point (x, y) at height
        /// h lands at GL (x, h, y) from the centre. With culling on, it draws the walls and rim,
        /// then the caps at z1 and z0.
        /// </summary>
        public override void Pie(int xCenter, int yCenter, int xOffset, int yOffset, int xRadius, int yRadius, int z0, int z1,
           double startAngle, double endAngle, bool darkSides, bool drawSides, int donutPercent, int bevelPercent,
            EdgeStyles edgeStyle)
        {
            
            const int numSliceParts = 64;

            Imports.glPushMatrix();
            
            Imports.glTranslated(xCenter + xOffset, -yCenter, z0 - yOffset);
            Imports.glRotated(180, 1, 0, 0);
            
            // For example, a quarter slice from 0 to π/2 gives steps of about 0.0245 radians.
            double piStep = (endAngle - startAngle) / numSliceParts;
            double tmpXRadius; double tmpYRadius;
            
            // A positive donutPercent scales both radii by that percentage: 40 with radius 100
            // gives 40.
            if (donutPercent > 0)
            {
                tmpXRadius = (donutPercent * xRadius) * 0.01;
                tmpYRadius = ((donutPercent * yRadius) * 0.01);
            }
            else
            {
                tmpXRadius = xRadius;
                tmpYRadius = yRadius;
            }
            
            Imports.glEnable(CanvasGL.GL_CULL_FACE);

            // The walls and rim come first, then the cap at z1 with normal -1 and the cap at z0
            // with normal 1.
            DrawCover(z0, z1, numSliceParts, tmpYRadius, tmpXRadius, startAngle, piStep);
  
            DrawPieSlice(z1, z0, z1, -1, numSliceParts, tmpYRadius, tmpXRadius, startAngle, piStep);
            
            DrawPieSlice(z0, z0, z1, 1, numSliceParts, tmpYRadius, tmpXRadius, startAngle, piStep);

            Imports.glDisable(CanvasGL.GL_CULL_FACE);
            Imports.glPopMatrix();
        }
        #endregion

        #region"Misc Methods"
        public override void ZLine(int x, int y, int z0, int z1)
        {
            MoveTo(x, y, z0);
            LineTo(x, y, z1);
        }

        protected override void Line(ChartPen p, Point a, Point b)
        {
            Line(a.X, a.Y, b.X, b.Y);
        }

        public override System.Drawing.SizeF MeasureString(ChartFont f, string text)
        {
            return new SizeF(0,0);
        }

        public Imports.SIZE TextExtent(string text)
        {
            return TextExtent(fdc, text);
        }

        internal Imports.SIZE TextExtent(IntPtr fdc, string text)
        {
            Imports.SIZE s;
            s.cx = 0;
            s.cy = 0;
            Imports.GetTextExtentPoint32(fdc, text, text.Length, ref s);
            return s;
        }

        public override float TextWidth(string text)
        {
            return TextExtent(fdc, text).cx;
        }

        public override float TextHeight(string text)
        {
            return TextExtent(fdc, text).cy;
        }

        public override float TextHeight(ChartFont f, string text)
        {
            return TextHeight(text);
        }
        #endregion

        #region "Copied from .NET"
        /// <summary>
        /// Builds a flat pie from 129 points: the centre plus 128 rim points, with 127 equal steps
        /// from startAngle to endAngle. It is drawn as one polygon at depth 0. The loop multiplies
        /// the angle sum by π/180, so start and end are taken in degrees.
        /// </summary>
        public override void Pie(int x1, int y1, int x2, int y2, double startAngle, double endAngle)
        {
            Point[] p = new Point[129];
            int i;
            double angle = (endAngle - startAngle) / 127.0;
            double centerX = (x1 + x2) * 0.5;
            double centerY = (y1 + y2) * 0.5;
            p[0].X = Utils.Round(centerX);
            p[0].Y = Utils.Round(centerY);
            double majorAxis = centerX - x1;
            double minorAxis = centerY - y1;
            double s, c;

            for (i = 0; i < 128; i++)
            {
                Utils.SinCos((Math.PI * 0.5 + startAngle + i * angle) * (Math.PI / 180.0), out s, out c);
                p[i + 1].X = Utils.Round(centerX + majorAxis * c + minorAxis * s);
                p[i + 1].Y = Utils.Round(centerY - majorAxis * s + minorAxis * c);
            }
            Polygon(p);
        }
        #endregion

        public override void Polygon(params Point3D[] p)
        {
            Polygon3D(p);
        }

        /// <summary>
        /// Fills with the brush colour and image, then outlines; both passes go through
        /// AddPolygon3DPoints.
        /// </summary>
        public void Polygon3D(params Point3D[] p)
        {
            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();
                Imports.glBegin(Imports.GL_POLYGON);
                AddPolygon3DPoints(p);
                Imports.glEnd();
                EndBrushBitmap();
            }
            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                AddPolygon3DPoints(p);
                Imports.glEnd();
            }
        }

        public override void Triangle(Point p0, Point p1, Point p2, int z)
        {
            Point[] poly = new Point[3]{p0,p1,p2};
            this.Polygon(z,poly);
        }

        /// <summary>
        /// Fills the triangle in the brush colour without a texture, then outlines it.
        /// </summary>
        public override void Triangle(Triangle3D p)
        {
       
            if (this.Brush.Visible)
            {
                Imports.glBegin(Imports.GL_POLYGON);
                TeeNormal(0, 0, -1);

                SetColor(Brush.Color);

                TeeVertex3D(p.p0.X, p.p0.Y, p.p0.Z);
                TeeVertex3D(p.p1.X, p.p1.Y, p.p1.Z);
                TeeVertex3D(p.p2.X, p.p2.Y, p.p2.Z);

                Imports.glEnd();
            }

            if (this.Pen.Visible)
            {
                // Draw Outline
                SetPen();
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex3D(p.p0.X, p.p0.Y, p.p0.Z);
                TeeVertex3D(p.p1.X, p.p1.Y, p.p1.Z);
                TeeVertex3D(p.p2.X, p.p2.Y, p.p2.Z);

                Imports.glEnd();
            }
        }

        #region "Pyramids"
        /// <summary>
        /// Draws a four-sided pyramid inside the box, with its base corner at (left, bottom, z0)
        /// and its apex centred on the opposite side. Only the axis across the base is sorted. If
        /// the height axis is inverted, the pyramid points the other way and culling is disabled,
        /// since its faces then wind the other way. Horizontal pyramids are rotated 90 degrees
        /// about z.
        /// </summary>
        public override void Pyramid(bool vertical, int left, int top, int right, int bottom, int z0, int z1, bool darkSides)
        {
            Imports.glPushMatrix();
            Imports.glEnable(Imports.GL_CULL_FACE);

            if (vertical)
            {
                if (left > right)
                    Utils.SwapInteger(ref left, ref right);
                if (top > bottom)
                    Imports.glDisable(Imports.GL_CULL_FACE);
            }
            else
            {
                if (top > bottom)
                    Utils.SwapInteger(ref top, ref bottom);
                if (left > right)
                    Imports.glDisable(Imports.GL_CULL_FACE);
            }

            if (z0 > z1)
                Utils.SwapInteger(ref z0, ref z1);

            Imports.glTranslated(left, -bottom, -z0);

            int tmpWidth;
            int tmpHeight;

            if (vertical)
            {
                tmpWidth = right - left;
                // tmpHeight is top - bottom, which is negative for an upright box; the y negation
                // in TeeVertex3D makes it positive in GL. Top 20 and bottom 120 put the apex 100
                // units above the base.
                tmpHeight = top - bottom;
            }
            else
            {
                tmpWidth = bottom - top;
                tmpHeight = right - left;
                // Rotating 90 degrees about z maps local (x, y) to (-y, x). The height therefore
                // runs along GL +x toward the right, and the base width runs upward from bottom to
                // top.
                Imports.glRotated(90, 0, 0, 1);
            }

            int tmpDepth = z1 - z0;

            if (this.Brush.Visible)
            {
                Color c = this.Brush.Color;

                if (c.A < 255)
                    this.StartBlending(100 - (100.0 * this.Brush.Color.A) / 255.0);

                SetColor(Brush.Color);
                SetBrushBitmap();

                // The fan starts at the apex and walks the four base corners, returning to the
                // first, which yields the four sides. RectangleY fills the base itself at height
                // 0.
                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                TeeNormal(tmpWidth / 2, -tmpHeight, tmpDepth / 2);
                Imports.glTexCoord3f(0.5f, 1, 0.5f);
                TeeVertex3D(tmpWidth / 2, tmpHeight, tmpDepth / 2);

                TeeNormal(0, 0, -1);
                Imports.glTexCoord3f(0, 0, 0);
                TeeVertex3D(0, 0, 0);

                TeeNormal(1, 0, -1);
                Imports.glTexCoord3f(1, 0, 0);
                TeeVertex3D(tmpWidth, 0, 0);

                TeeNormal(1, 0, 1);
                Imports.glTexCoord3f(1, 0, 1);
                TeeVertex3D(tmpWidth, 0, tmpDepth);

                TeeNormal(0.0, 0.0, 1.0);
                Imports.glTexCoord3f(0, 0, 1);
                TeeVertex3D(0, 0, tmpDepth);

                TeeNormal(0, 0, -1);
                Imports.glTexCoord3f(0, 0, 0);
                TeeVertex3D(0, 0, 0);
                Imports.glEnd();

                RectangleY(0, 0, tmpWidth, 0, tmpDepth);

                EndBrushBitmap();
                this.EndBlending();
            }

            Imports.glDisable(Imports.GL_CULL_FACE);

            if (this.Pen.Visible)
            {
                SetPen();

                // Base
                Imports.glBegin(Imports.GL_LINE_LOOP);
                TeeVertex2D(0, 0);
                TeeVertex2D(tmpWidth, 0);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                TeeVertex3D(0, 0, tmpDepth);
                Imports.glEnd();

                // Edges to the apex
                Imports.glBegin(Imports.GL_LINE_STRIP);
                TeeVertex2D(0, 0);
                TeeVertex3D(tmpWidth / 2, tmpHeight, tmpDepth / 2);
                TeeVertex3D(0, 0, tmpDepth);
                Imports.glEnd();

                Imports.glBegin(Imports.GL_LINE_STRIP);
                TeeVertex2D(tmpWidth, 0);
                TeeVertex3D(tmpWidth / 2, tmpHeight, tmpDepth / 2);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                Imports.glEnd();
            }

            Imports.glPopMatrix();
        }

        private static Point3D MakePoint(int x, int y, int z)
        {
            Point3D result;
            result.X = x;
            result.Y = y;
            result.Z = z;
            return result;
        }

        /// <summary>
        /// Builds a truncated pyramid from six Polygon3D faces. The base lies at r.Bottom over the
        /// full width and depth, and the top lies at r.Top, inset on each side. halfWidth is that
        /// inset: width 100 with truncX 20 gives 30, so the top spans 40, twice truncX. halfDepth
        /// works the same way along z.
        /// </summary>
        public override void PyramidTrunc(Rectangle r, int startZ, int endZ, int truncX, int truncZ)
        {
            int halfWidth = (r.Width - truncX * 2) / 2;
            int halfDepth = (Math.Abs(startZ - endZ) - truncZ * 2) / 2;

            int topLeft = r.Left + halfWidth;
            int topRight = r.Right - halfWidth;
            int topStartZ = startZ + halfDepth;
            int topEndZ = endZ - halfDepth;

            // bottom
            Polygon3D(MakePoint(r.Left, r.Bottom, startZ), MakePoint(r.Left, r.Bottom, endZ),
                      MakePoint(r.Right, r.Bottom, endZ), MakePoint(r.Right, r.Bottom, startZ));

            // top
            Polygon3D(MakePoint(topLeft, r.Top, topStartZ), MakePoint(topLeft, r.Top, topEndZ),
                      MakePoint(topRight, r.Top, topEndZ), MakePoint(topRight, r.Top, topStartZ));

            // back
            Polygon3D(MakePoint(r.Left, r.Bottom, endZ), MakePoint(r.Right, r.Bottom, endZ),
                      MakePoint(topRight, r.Top, topEndZ), MakePoint(topLeft, r.Top, topEndZ));

            // left
            Polygon3D(MakePoint(r.Left, r.Bottom, startZ), MakePoint(r.Left, r.Bottom, endZ),
                      MakePoint(topLeft, r.Top, topEndZ), MakePoint(topLeft, r.Top, topStartZ));

            // right
            Polygon3D(MakePoint(r.Right, r.Bottom, startZ), MakePoint(r.Right, r.Bottom, endZ),
                      MakePoint(topRight, r.Top, topEndZ), MakePoint(topRight, r.Top, topStartZ));

            // front
            Polygon3D(MakePoint(r.Left, r.Bottom, startZ), MakePoint(r.Right, r.Bottom, startZ),
                      MakePoint(topRight, r.Top, topStartZ), MakePoint(topLeft, r.Top, topStartZ));
        }

        /// <summary>
        /// Draws a tetrahedron with corners at the origin, (w, 0, d), (w, h, 0) and (0, h, d),
        /// relative to the box corner (left, bottom, z0). The first fan fills two faces and the
        /// next two fans fill one each. The outline strip covers five of the six edges, and a
        /// separate segment adds the last.
        /// </summary>
        private void Tetrahedron(int left, int top, int right, int bottom, int z0, int z1)
        {
            Imports.glEnable(Imports.GL_CULL_FACE);

            if (left > right)
                Utils.SwapInteger(ref left, ref right);
            if (top > bottom)
                Utils.SwapInteger(ref top, ref bottom);
            if (z0 > z1)
                Utils.SwapInteger(ref z0, ref z1);

            Imports.glPushMatrix();
            Imports.glTranslatef(left, -bottom, -z0);

            int tmpWidth = right - left;
            int tmpHeight = top - bottom;
            int tmpDepth = z1 - z0;

            if (this.Brush.Visible)
            {
                SetColor(Brush.Color);
                SetBrushBitmap();

                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                TeeNormal(0, 0, -1);
                Imports.glTexCoord3f(0, 0, 0);
                TeeVertex3D(0, 0, 0);
                TeeNormal(1, 0, 1);
                Imports.glTexCoord3f(1, 0, 1);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                TeeNormal(1, 1, -1);
                Imports.glTexCoord3f(1, 1, 0);
                TeeVertex3D(tmpWidth, tmpHeight, 0);
                TeeNormal(0, 1, 1);
                Imports.glTexCoord3f(0, 1, 1);
                TeeVertex3D(0, tmpHeight, tmpDepth);
                Imports.glEnd();

                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                TeeNormal(0, 0, -1);
                Imports.glTexCoord3f(0, 0, 0);
                TeeVertex3D(0, 0, 0);
                TeeNormal(1, 1, -1);
                Imports.glTexCoord3f(1, 1, 0);
                TeeVertex3D(0, tmpHeight, tmpDepth);
                TeeNormal(1, 0, 1);
                Imports.glTexCoord3f(1, 0, 1);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                Imports.glEnd();

                Imports.glBegin(Imports.GL_TRIANGLE_FAN);
                TeeNormal(0, 0, -1);
                Imports.glTexCoord3f(0, 0, 0);
                TeeVertex3D(tmpWidth, tmpHeight, 0);
                TeeNormal(1, 1, -1);
                Imports.glTexCoord3f(1, 1, 0);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                TeeNormal(1, 0, 1);
                Imports.glTexCoord3f(1, 0, 1);
                TeeVertex3D(0, tmpHeight, tmpDepth);
                Imports.glEnd();

                EndBrushBitmap();
            }

            Imports.glDisable(Imports.GL_CULL_FACE);

            if (this.Pen.Visible)
            {
                SetPen();
                Imports.glBegin(Imports.GL_LINE_STRIP);
                TeeVertex3D(0, 0, 0);
                TeeVertex3D(tmpWidth, tmpHeight, 0);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                TeeVertex3D(0, tmpHeight, tmpDepth);
                TeeVertex3D(0, 0, 0);
                TeeVertex3D(tmpWidth, 0, tmpDepth);
                Imports.glEnd();

                Imports.glBegin(Imports.GL_LINES);
                TeeVertex3D(0, tmpHeight, tmpDepth);
                TeeVertex3D(tmpWidth, tmpHeight, 0);
                Imports.glEnd();
            }

            Imports.glPopMatrix();
        }
        #endregion
        #endregion
    }
}
