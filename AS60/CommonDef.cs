/*
 * Gathers shared constants, enums and static helpers. It sets dB and EU limits, the LN count, the
 * application folder suffix and time-unit conversions such as 86,400,000 ms per day, which still
 * fits in an int. The helpers round or truncate a DateTime to whole minutes and capture a chart's
 * on-screen image into a Bitmap. They also build a report memo label from the names held in
 * AS60Config.Instance().ReportConfig.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace Drameza.ELVERIX.AS60
{
    public class CommonDef
    {
        #region メンバ

        /// <summary>
        /// dB最低値
        /// </summary>
        public const float MindB = -500.0f;

        /// <summary>
        /// dB最高値
        /// </summary>
        public const float MaxdB = 500.0f;

        /// <summary>
        /// EU値最低値
        /// </summary>
        public const double MinEU = -9.999e+99;

        /// <summary>
        /// EU値最高値
        /// </summary>
        public const double MaxEU = 9.999e+99;

        /// <summary>
        /// LNの設定数
        /// </summary>
        public const int LNCount = 5;

        /// <summary>
        /// アプリケーションのフォルダ名
        /// </summary>
        public const string FolderName = @"\DRAMEZA\AS-60";

        /// <summary>
        /// 24[h]
        /// </summary>
        public const int HoursPerDay = 24;

        /// <summary>
        /// 60[min/h]
        /// </summary>
        public const int MinsPerHour = 60;

        /// <summary>
        /// 60[sec/min]
        /// </summary>
        public const int SecsPerMin = 60;

        /// <summary>
        /// 1000[msec/sec]
        /// </summary>
        public const int MSecsPerSec = 1000;

        /// <summary>
        /// 1440[min/day]
        /// </summary>
        public const int MinsPerDay = HoursPerDay * MinsPerHour;

        /// <summary>
        /// 86400[sec/day]
        /// </summary>
        public const int SecsPerDay = MinsPerDay * SecsPerMin;

        /// <summary>
        /// 86400000[msec/day]
        /// </summary>
        public const int MSecsPerDay = SecsPerDay * MSecsPerSec;

        #endregion
        #region 列挙

        /// <summary>
        /// 音響のチャンネル (グラフ・帳票の並び順)
        /// </summary>
        public enum Channel
        {
            /// <summary>
            /// Members take the default values 0 to 3 in the order written, so inserting or
            /// reordering members changes every stored or indexed value.
            /// </summary>
            Main,
            Sub1,
            Sub2,
            Sub3,
        }

        /// <summary>
        /// 振動の測定方向 (グラフ・帳票の並び順)
        /// </summary>
        public enum DegreeVM
        {
            VX,
            VY,
            VZ,
        }

        /// <summary>
        /// VM-55/57 の測定方向と Lv/Lva (方向 × 2 + Lv 0 / Lva 1)
        /// </summary>
        public enum DegreeVM55
        {
            /// <summary>
            /// Worked example: VY is direction 1 and Lva adds 1, so VYLva = 1 × 2 + 1 = 3.
            /// </summary>
            VXLv,
            VXLva,
            VYLv,
            VYLva,
            VZLv,
            VZLva,
        }

        /// <summary>
        /// 期間帳票のグラフ登録: List で始めると一覧を作り直す
        /// </summary>
        public enum PeriodSet
        {
            /// <summary>
            /// The only member, with value 0.
            /// </summary>
            List,
        }

        #endregion

        #region 静的メソッド

        /// <summary>
        /// 秒単位を切り上げ
        /// </summary>
        /// <param name="dateTime">切り上げ前DateTime</param>
        /// <returns>切り上げ後DateTime</returns>
        public static DateTime RoundSecond(DateTime dateTime)
        {
            DateTime dest = dateTime;
            // Only the Second field is tested, so a time with leftover milliseconds but zero
            // seconds, such as 10:15:00.500, is returned unchanged.
            if (dateTime.Second != 0)
            {
                // The rebuilt value drops seconds and milliseconds, and its Kind is Unspecified
                // because this constructor takes no Kind.
                dest = new DateTime(
                    dateTime.Year, dateTime.Month, dateTime.Day,
                    dateTime.Hour, dateTime.Minute, 0);
                // Adding the minute carries across hours and days. 10:15:30 becomes 10:16:00, and
                // 23:59:30 becomes 00:00:00 on the next day.
                dest = dest.AddMinutes(1);
            }
            return dest;
        }

        /// <summary>
        /// 秒単位を切り捨て
        /// </summary>
        /// <param name="dateTime">切り捨て前DateTime</param>
        /// <returns>切り捨て後DateTime</returns>
        public static DateTime TruncSecond(DateTime dateTime)
        {
            // Drops seconds and sub-second parts: 10:15:59.999 becomes 10:15:00, with Kind
            // Unspecified.
            return (new DateTime(
                dateTime.Year, dateTime.Month, dateTime.Day,
                dateTime.Hour, dateTime.Minute, 0));
        }

        /// <summary>
        ///Graph表示内容を画面から画像に取得する
        /// </summary>
        /// <param name="chart">対象のグラフ</param>
        /// <param name="lineDisable">true:取得中はカラーラインを非表示にする</param>
        /// <returns>画像</returns>
        public static Bitmap CaptureControl(TChart chart ,bool lineDisable)
        {
            ColorLine _CR = null;

            if (lineDisable)
            {
                // This cast requires the chart's first tool to be a ColorLine, or it throws.
                // Refresh redraws the chart without the line so the screen copy below does not
                // include it.
                _CR = (ColorLine)chart.Tools[0];   //赤線を非表示のため
                _CR.Active = false;
                chart.Refresh();
            } 

            //スクリーンショット向けにGraph Controlの寸法を取得・グラフオブジェクトを作成する
            Rectangle controlRect = chart.Bounds;
            // The bitmap is sized from the control's Bounds.
            Bitmap bitmap
                = new Bitmap(controlRect.Width, controlRect.Height, chart.CreateGraphics());

            //スクリーンショット向けに画面グラフィックオブジェクトを作り
            //それにGraph Controlの幅と高さ分の座標部を格納

            Graphics captureGraphics = Graphics.FromImage(bitmap);
            // CopyFromScreen copies whatever pixels are on screen at the chart's client origin.
            // The chart must be visible and uncovered, or the overlapping windows appear in the
            // image.
            captureGraphics.CopyFromScreen(chart.PointToScreen(chart.ClientRectangle.Location).X,
                                           chart.PointToScreen(chart.ClientRectangle.Location).Y,
                                           0, 0, controlRect.Size);
            captureGraphics.Dispose();

            if (lineDisable)
            {
                // Reactivates the line and redraws the chart so the display returns to its normal
                // state after the capture.
                _CR.Active = true;
                chart.Refresh();
            } 

            // The caller receives a new Bitmap and is responsible for disposing it.
            return bitmap;
        }

        /// <summary>
        /// メモ名が空文字・範囲外の場合は空文字を返す
        /// それ以外は設定に登録されている文字を返す
        /// 出力モードの場合、文字列に':'を加える
        /// </summary>
        /// <param name="memoNameIndex">帳票メモ名のインデックス</param>
        /// <param name="outputMode">モードフラグ(true:表示モード,false:出力モード)</param>
        /// <returns>表示判別文字列</returns>
        public static string GetMemoName(int memoNameIndex, bool outputMode)
        {
            // 配列の範囲外の場合は空文字列を返す
            if (memoNameIndex >= AS60Config.Instance().ReportConfig.MemoName.Count || memoNameIndex < 0)
            {
                // Indexes outside MemoName (three entries by default) produce an empty string, not
                // an exception.
                return "";
            }

            // メモ名が空文字列の場合は空文字列を返す
            if (AS60Config.Instance().ReportConfig.MemoName[memoNameIndex] == "")
            {
                return "";
            }

            // When true, the stored name is returned bare; when false, a colon is appended. For
            // example, with MemoName[0] = "Memo 1", true gives "Memo 1" and false gives "Memo 1:".
            if (outputMode)
            {
                return AS60Config.Instance().ReportConfig.MemoName[memoNameIndex];
            }
            
            // outputMode == false 出力モードの場合
            return AS60Config.Instance().ReportConfig.MemoName[memoNameIndex] + ":";
            
        }
        #endregion
    }
}
