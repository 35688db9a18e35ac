/*
 * Fixed colour tables keyed by small integers. ValueColorList maps 0 to 9 to ten RGB colours and
 * MeasMarkerColorList maps 0 to 3 to four colours, each filled in its constructor and exposed as
 * the live dictionary.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Drameza.ELVERIX.AS60
{
    public class ValueColorList
    {
        private Dictionary<int, Color> _ValueColor;

        public ValueColorList()
        {
            _ValueColor = new Dictionary<int, Color>();
            _ValueColor[0] = Color.FromArgb(207, 0, 159);
            _ValueColor[1] = Color.FromArgb(0, 24, 255);
            _ValueColor[2] = Color.FromArgb(0, 168, 0);
            _ValueColor[3] = Color.FromArgb(155, 124, 182);
            _ValueColor[4] = Color.FromArgb(0, 167, 219);
            _ValueColor[5] = Color.FromArgb(198, 0, 148);
            _ValueColor[6] = Color.FromArgb(255, 69, 0);
            _ValueColor[7] = Color.FromArgb(33, 41, 107);
            _ValueColor[8] = Color.FromArgb(102, 0, 0);
            _ValueColor[9] = Color.FromArgb(255, 0, 255);
        }

        /// <summary>
        /// Returns the dictionary itself, so a caller's change is seen by every user of this
        /// instance; looking up a key outside 0 to 9 throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, Color> ValueColor
        {
            get { return _ValueColor; }
        }

        /// <summary>
        /// Built once when the type is first used.
        /// </summary>
        static ValueColorList _Instance = new ValueColorList();
    }

     public class MeasMarkerColorList
    {
        private Dictionary<int, Color> _MeasMarkerColor;

        public MeasMarkerColorList()
        {
            _MeasMarkerColor = new Dictionary<int, Color>();
            _MeasMarkerColor[0] = Color.FromArgb(255, 69, 255);
            _MeasMarkerColor[1] = Color.FromArgb(0, 204, 200);
            _MeasMarkerColor[2] = Color.Tomato;
            _MeasMarkerColor[3] = Color.Yellow;
        }

        /// <summary>
        /// Same live dictionary; only keys 0 to 3 exist.
        /// </summary>
        public Dictionary<int, Color> MeasMarkerColor
        {
            get { return _MeasMarkerColor; }
        }

        static MeasMarkerColorList _Instance = new MeasMarkerColorList();
    }
}
