// Stand-in for the chart library's OpenGL bindings (no registry serves them): the GL constants that
// the OpenGL canvas names through CanvasGL, and its colour conversions.
using System.Drawing;

namespace Steema.TeeChart.Drawing.GL
{
    public static class CanvasGL
    {
        public const uint GL_NO_ERROR = 0;
        public const uint GL_INVALID_ENUM = 0x0500;
        public const uint GL_INVALID_VALUE = 0x0501;
        public const uint GL_INVALID_OPERATION = 0x0502;
        public const uint GL_STACK_OVERFLOW = 0x0503;
        public const uint GL_STACK_UNDERFLOW = 0x0504;
        public const uint GL_OUT_OF_MEMORY = 0x0505;
        public const uint GL_FRONT_AND_BACK = 0x0408;
        public const uint GL_CULL_FACE = 0x0B44;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_MAX_TEXTURE_SIZE = 0x0D33;
        public const uint GL_NICEST = 0x1102;
        public const uint GL_AMBIENT = 0x1200;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_SPECULAR = 0x1202;
        public const uint GL_POSITION = 0x1203;
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_RGBA = 0x1908;
        public const uint GL_FLAT = 0x1D00;
        public const uint GL_SMOOTH = 0x1D01;
        public const uint GL_CLAMP = 0x2900;
        public const uint GL_REPEAT = 0x2901;
        public const uint GLU_SMOOTH = 100000;
        public const uint GLU_FLAT = 100001;
        public const uint GLU_LINE = 100011;
        public const uint GLU_FILL = 100012;
        public const uint GLU_OUTSIDE = 100020;
        public const uint GLU_INSIDE = 100021;

        /// <summary>A grey of the given level (0..1) as GL's red, green, blue, alpha.</summary>
        public static float[] ColorToGL(double value)
        {
            float v = (float)value;
            return new[] { v, v, v, 1f };
        }

        /// <summary>A colour as GL's red, green, blue, alpha, each 0..1.</summary>
        public static void ColorToGL(Color color, ref float[] gl)
        {
            gl[0] = color.R / 255f;
            gl[1] = color.G / 255f;
            gl[2] = color.B / 255f;
            gl[3] = color.A / 255f;
        }
    }
}
