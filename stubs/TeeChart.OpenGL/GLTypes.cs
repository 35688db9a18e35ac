// Stand-in for the chart library's OpenGL bindings (no registry serves them): the small types that
// the OpenGL canvas keeps its fonts and textures in.
using System.Drawing;

namespace Steema.TeeChart.Drawing.GL
{
    /// <summary>How the OpenGL canvas draws text.</summary>
    public enum TeeFontStyle { Solid, Outline }

    /// <summary>One cached font: its glyph display lists start at Offset.</summary>
    public struct GLFontCache
    {
        public Font Font;
        public string Name;
        public int Weight;
        public bool Bold;
        public bool Italic;
        public bool Strikeout;
        public uint Offset;
        public float Extrusion;
    }

    /// <summary>One uploaded texture: the bitmap it came from, its pixels and its GL name.</summary>
    public class TeeTexture
    {
        public Bitmap Bitmap;
        public byte[] Bits;
        public uint GLTexture;
    }

    /// <summary>The component that puts a chart on the OpenGL canvas; the canvas takes it and reads
    /// nothing from it.</summary>
    public class TeeOpenGL
    {
    }
}
