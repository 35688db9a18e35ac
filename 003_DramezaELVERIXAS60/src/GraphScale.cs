// 文件介绍 : 提供自動計算Y軸範圍的方法

using System;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// GraphScale
    /// </summary>
    public class GraphScale
    {
        /// <summary>
        /// 提供自動計算dB圖的Y軸最大值的方法
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <returns>返回該dB圖的Y軸最大值</returns>
        public static double DBAutoScaleMax(double maxValue)
        {
            double Result;
            #region M0001
            // Adds 2 dB of headroom before rounding, so a peak just under a grid line still gets
            // space above it; 18 becomes 20 and is kept.
            Result = maxValue + 2;

            if (Result % 10 != 0)
            {
                // Rounds a non-multiple up to the next multiple of 10, negatives too: 15 gives
                // floor(2.5)*10 = 20, -11 gives floor(-0.1)*10 = -10.
                Result = Math.Floor((Result + 10) / 10) * 10;
            }
            #endregion

            return Result;
        }

        /// <summary>
        /// 提供自動計算dB圖的Y軸最小值的方法
        /// </summary>
        /// <param name="minValue">最小值</param>
        /// <returns>返回該dB圖的Y軸最小值</returns>
        public static double DBAutoScaleMin(double minValue)
        {
            double Result;
            #region M0001
            // Leaves a 2 dB margin below the minimum, mirroring the maximum.
            Result = minValue - 2;
            
            if (Result % 10 != 0)
            {
                // Rounds down to a multiple of 10: 11 gives 10, -9 gives -10.
                Result = Math.Floor(Result / 10) * 10;
            }
            #endregion

            return Result;
        }

        /// <summary>
        /// 提供自動計算eu圖的Y軸最大值的方法
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        /// <returns>返回該eu圖的Y軸最大值</returns>
        public static double EUAutoScaleMax(double maxValue, double minValue)
        {
            double Result;

            // Pads the top by 5% of the data span: max 100, min 0 gives 105; equal inputs get no
            // padding.
            Result = maxValue + (maxValue - minValue) * 0.05;

            return Result;
        }

        /// <summary>
        /// 提供自動計算eu圖的Y軸最小值的方法
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        /// <returns>返回該eu圖的Y軸最小值</returns>
        public static double EUAutoScaleMin(double maxValue, double minValue)
        {
            double Result;

            // Pads the bottom by the same 5%, so that example gives -5.
            Result = minValue - (maxValue - minValue) * 0.05;

            return Result;
        }
    }
}
