/*
 * Two classes each fill a dictionary with colors, keyed by small integers, in their constructors:
 * ten graph line colors under keys 0 to 9, and four marker colors under keys 0 to 3. A getter-only
 * property returns the dictionary itself, so only the reference is fixed and entries can still be
 * replaced through it. Each class also creates a private static instance of itself when the type
 * is initialized.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// グラフの値の色情報を保存しているクラス(参照型)
    /// </summary>
    public class ValueColorList
    {
        /// <summary>
        /// 色情報保存バッファ
        /// </summary>
        private Dictionary<int, Color> _ValueColor;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public ValueColorList()
        {
            // Keys 0 to 9 are filled below, so any lookup of the form n % 10 always finds an
            // entry.
            this._ValueColor = new Dictionary<int, Color>();
            //グラフの線色初期化
            this._ValueColor[0] = Color.FromArgb(207, 0, 159);
            this._ValueColor[1] = Color.FromArgb(0, 24, 255);
            this._ValueColor[2] = Color.FromArgb(0, 168, 0);
            this._ValueColor[3] = Color.FromArgb(155, 124, 182);
            this._ValueColor[4] = Color.FromArgb(0, 167, 219);
            this._ValueColor[5] = Color.FromArgb(198, 0, 148);
            this._ValueColor[6] = Color.FromArgb(255, 69, 0);
            this._ValueColor[7] = Color.FromArgb(33, 41, 107);
            this._ValueColor[8] = Color.FromArgb(102, 0, 0);
            this._ValueColor[9] = Color.FromArgb(255, 0, 255);
        }

        /// <summary>
        /// グラフの値の色参照プロパティ(プライベートメソッド参照なのでReadOnly)
        /// </summary>
        public Dictionary<int, Color> ValueColor { get { return this._ValueColor; } }

        /// <summary>
        /// Created once by the static field initializer, before first use of the type.
        /// </summary>
        private static ValueColorList _Instance = new ValueColorList();
    }

    /// <summary>
    /// マーカーの色情報を保存しているクラス(参照型)
    /// </summary>
    public class MeasMarkerColorList
    {
        /// <summary>
        /// 色情報保存バッファ
        /// </summary>
        private Dictionary<int, Color> _MeasMarkerColor;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public MeasMarkerColorList()
        {
            // Keys 0 to 3 are filled below; DrawMarker in GraphProcOctaveAuto2 reads key 0 for
            // marker 1 up to key 3 for marker 4.
            this._MeasMarkerColor = new Dictionary<int, Color>();
            //マーカーの色初期化
            this._MeasMarkerColor[0] = Color.FromArgb(255, 69, 255);
            this._MeasMarkerColor[1] = Color.FromArgb(0, 204, 200);
            this._MeasMarkerColor[2] = Color.Tomato;
            this._MeasMarkerColor[3] = Color.Yellow;
        }

        /// <summary>
        /// マーカーの色参照プロパティ(プライベートメソッド参照なのでReadOnly)
        /// </summary>
        public Dictionary<int, Color> MeasMarkerColor { get { return this._MeasMarkerColor; } }

        private static MeasMarkerColorList _Instance = new MeasMarkerColorList();
    }


}
