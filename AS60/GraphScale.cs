/*
 * Static helpers that compute graph axis limits from the minimum and maximum of the data.
 */
using System;

namespace Drameza.ELVERIX.AS60
{
    public class GraphScale
    {
        public GraphScale()
        {
            // 何もしない
        }

        /// <summary>
        /// dB単位のグラフの最大軸値を自動計算
        /// </summary>
        /// <param name="maxValue">最大値</param>
        /// <returns>最大軸値</returns>
        public static double DBAutoScaleMax(double maxValue)
        {
            // Adds 2 dB of headroom, then rounds up to a multiple of 10. For example, 73 becomes
            // 75 and then 80, while 78 becomes exactly 80 and is kept.
            double max = maxValue + 2.0;

            if (max % 10.0 != 0)
            {
                max = (Math.Floor((max + 10.0) / 10.0)) * 10.0;
            }

            return max;
        }

        /// <summary>
        /// dB単位のグラフの最小軸値を自動計算
        /// </summary>
        /// <param name="minValue">最小値</param>
        /// <returns>最小軸値</returns>
        public static double DBAutoScaleMin(double minValue)
        {
            // Subtracts 2 dB, then rounds down to a multiple of 10. For example, 47 becomes 45 and
            // then 40, and -13 becomes -15 and then -20.
            double min = minValue - 2.0;

            if (min % 10.0 != 0)
            {
                min = (Math.Floor(min / 10.0)) * 10.0;
            }

            return min;
        }

        /// <summary>
        /// EU単位のグラフの最大軸値を自動計算
        /// </summary>
        /// <param name="maxValue">最大値</param>
        /// <param name="minValue">最小値</param>
        /// <returns>最大軸値</returns>
        public static double EUAutoScaleMax(double maxValue, double minValue)
        {
            // Pads by 5% of the range: max 10 and min 0 give 10.5. Equal inputs get no padding.
            return maxValue + ((maxValue - minValue) * 0.05);
        }

        /// <summary>
        /// EU単位のグラフの最小軸値を自動計算
        /// </summary>
        /// <param name="maxValue">最大値</param>
        /// <param name="minValue">最小値</param>
        /// <returns>最小軸値</returns>
        public static double EUAutoScaleMin(double maxValue, double minValue)
        {
            // Mirrors EUAutoScaleMax: max 10 and min 0 give -0.5.
            return minValue - ((maxValue - minValue) * 0.05);
        }
    }
}
