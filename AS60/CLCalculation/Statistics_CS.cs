/*
 * Computes running statistics over a stream of values in one pass: max and min with the tag that
 * set each, sum, count, mean and a squared-deviation sum from which a sample standard deviation
 * follows. Mean and squared sum are updated incrementally (Welford's method), so no values are
 * stored. PowerStatistics takes each value as a base-10 exponent: it tracks max and min on the raw
 * exponents but passes 10^data to the base, so mean and deviation are computed on linear values
 * and the mean is reported back as a log10. Readers go through virtual Get methods, so the
 * subclass changes what each property returns.
 */
using System;

namespace Drameza.ELVERIX.AS60.CLCalculation
{
    public class Statistics
    {
        #region メンバー
        protected double _maxValue;
        protected int _maxTag;
        protected double _minValue;
        protected int _minTag;
        protected double _sum;
        /// <summary>
        /// Counts both Add and AddEmpty calls.
        /// </summary>
        protected int _number;
        protected double _mean;
        /// <summary>
        /// Running sum of squared deviations from the mean, not the sum of squared values.
        /// </summary>
        protected double _sqSum;
        #endregion

        #region コンストラクタ
        public Statistics()
        {
            Init();
        }
        #endregion コンストラクタ

        #region 公開メソッド
        /// <summary>状態をクリアする。
        /// </summary>
        public virtual void Clear()
        {
            Init();
            return;
        }

        /// <summary>値を追加し、統計をとる
        /// </summary>
        /// <param name="data">統計データ</param>
        /// <param name="tag">タグデータ</param>
        public virtual void Add(double data, int tag)
        {
            //最大
            if (_maxValue < data || _minValue == System.Double.MaxValue)
            {
                // The sentinel test makes the first value both max and min, so the initial 0
                // cannot stand as the max of all-negative data. It must run before _minValue is
                // updated below.
                _maxValue = data;
                _maxTag = tag;
            }

            //最小
            if (_minValue > data || _number == 0)
            {
                // _number == 0 lets the first value become the minimum no matter what _minValue
                // holds.
                _minValue = data;
                _minTag = tag;
            }

            //値
            _number++;                                  //データ総数
            // Trace for 2 then 4: n=1, diff=2, mean=2, sqSum+=0; n=2, diff=2, mean=3,
            // sqSum+=4*1/2=2, so StandardDeviation is sqrt(2/1) ≈ 1.414.
            double diff = data - _mean;                 //平均との差
            _mean += diff / _number;                    //平均を更新
            _sum += data;
            // diff*(n-1)/n equals data minus the new mean, so this adds diff*(data-newMean), the
            // Welford increment.
            _sqSum += diff * diff * (_number - 1) / _number;    //二乗和を更新
        }

        /// <summary>空データを追加する。
        /// </summary>
        public virtual void AddEmpty()
        {
            //値
            _number++;                                  //データ総数
            // Counts a 0 for count, mean and sqSum, but leaves max, min and sum unchanged. After 2
            // and 4 (mean 3): n=3, diff=-3, mean=2, sqSum+=9*2/3=6 gives 8, deviation sqrt(8/2)=2.
            // PowerStatistics does not override this, so there it adds a linear 0, not 10^0.
            double diff = -_mean;                       //平均と0yの差
            _mean += diff / _number;                    //平均を更新
            _sqSum += diff * diff * (_number - 1) / _number;    //二乗和を更新
        }

        /// <summary>最大値
        /// </summary>
        public double MaxValue
        {
            get { return GetMaxValue(); }
        }

        /// <summary>最大値のタグ
        /// </summary>
        public int MaxTag
        {
            get { return GetMaxTag(); }
        }

        /// <summary>最小値を取得する。
        /// </summary>
        public double MinValue
        {
            get { return GetMinValue(); }
        }

        /// <summary>最小値のタグ
        /// </summary>
        public int MinTag
        {
            get { return GetMinTag(); }
        }

        /// <summary>統計値の合計
        /// </summary>
        public double Sum
        {
            get { return _sum; }
        }

        /// <summary>
        /// データ数
        /// </summary>
        public int DataNumber
        {
            get { return _number; }
        }

        /// <summary>平均値を取得する。
        /// </summary>
        public double Mean
        {
            get { return GetMean(); }
        }

        /// <summary>標準偏差を取得する。
        /// </summary>
        public double StandardDeviation
        {
            get { return GetStandardDeviation(); }
        }
        #endregion メソッド

        #region 内部メソッド
        protected virtual void Init()
        {
            _maxValue = 0;
            _maxTag = 0;
            // Double.MaxValue marks "no data yet"; both Add methods and GetMinValue test for it.
            _minValue = System.Double.MaxValue;
            _minTag = 0;
            _number = 0;
            _mean = 0;
            _sqSum = 0;
            _sum = 0;
        }

        /// <summary>最大値を取得する。
        /// </summary>
        /// <returns>最大値</returns>
        protected virtual double GetMaxValue()
        {
            return _maxValue;
        }

        /// <summary>最大値のタグ取得
        /// </summary>
        /// <returns>最大値のタグ</returns>
        protected virtual int GetMaxTag()
        {
            return _maxTag;
        }

        /// <summary>最小値を取得する。
        /// </summary>
        /// <returns>最小値</returns>
        protected virtual double GetMinValue()
        {
            // With no values added, returns 0 instead of the marker value.
            if (_minValue != Double.MaxValue) return _minValue;
            return 0;
        }

        /// <summary>最小値のタグを取得する。
        /// </summary>
        /// <returns>最小値のタグ</returns>
        protected virtual int GetMinTag()
        {
            return _minTag;
        }

        /// <summary>平均値を取得する。
        /// </summary>
        /// <returns>平均値</returns>
        protected virtual double GetMean()
        {
            return _mean;
        }

        /// <summary>標準偏差を取得する。
        /// </summary>
        /// <returns>標準偏差</returns>
        protected virtual double GetStandardDeviation()
        {
            // Fewer than two values give 0, since the n-1 divisor below would be 0 or negative.
            if (_number <= 1) return 0;
            return System.Math.Sqrt(_sqSum / (_number - 1));
        }
        #endregion 内部メソッド

    }

    /// <summary>
    /// パワー値の統計値計算クラス
    /// </summary>
    public class PowerStatistics : Statistics
    {
        #region メンバー
        /// <summary>
        /// These hold the raw exponents; the base fields with the same role receive 10^data from
        /// base.Add but are hidden by the overriding getters.
        /// </summary>
        protected double _pMaxValue;
        protected int _pMaxTag;
        protected double _pMinValue;
        protected int _pMinTag;
        #endregion

        #region コンストラクタ
        public PowerStatistics()
        {
            Init();
        }
        #endregion コンストラクタ

        #region 公開メソッド
        /// <summary>状態をクリアする。
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            Init();
            return;
        }

        /// <summary>値を追加し、統計をとる
        /// </summary>
        /// <param name="data">統計データ</param>
        /// <param name="tag">タグデータ</param>
        public override void Add(double data, int tag)
        {
            //最大
            if (_pMaxValue < data || _pMinValue == System.Double.MaxValue)
            {
                // This must run before _pMinValue is updated below. Otherwise the
                // first-value test here would never be true.
                _pMaxValue = data;
                _pMaxTag = tag;
            }

            //最小
            if (_pMinValue > data || _number == 0)
            {
                // _number is the base count, raised only by base.Add at the end of this method, so
                // here it still reads the count before this value.
                _pMinValue = data;
                _pMinTag = tag;
            }

            // Exponent 2 enters the base as 100, exponent 3 as 1000.
            base.Add(System.Math.Pow(10, data), tag);
        }
        #endregion メソッド

        #region 内部メソッド
        protected override void Init()
        {
            base.Init();
            _pMaxValue = 0;
            _pMaxTag = 0;
            // Same marker as the base minimum, tested by Add and GetMinValue here.
            _pMinValue = System.Double.MaxValue;
            _pMinTag = 0;
        }

        /// <summary>最大値を取得する。
        /// </summary>
        /// <returns>最大値</returns>
        protected override double GetMaxValue()
        {
            return _pMaxValue;
        }

        /// <summary>最大値のタグ取得
        /// </summary>
        /// <returns>最大値のタグ</returns>
        protected override int GetMaxTag()
        {
            return _pMaxTag;
        }

        /// <summary>最小値を取得する。
        /// </summary>
        /// <returns>最小値</returns>
        protected override double GetMinValue()
        {
            if (_pMinValue != Double.MaxValue) return _pMinValue;
            return 0;
        }

        /// <summary>最小値のタグを取得する。
        /// </summary>
        /// <returns>最小値のタグ</returns>
        protected override int GetMinTag()
        {
            return _pMinTag;
        }

        /// <summary>平均値を取得する。
        /// </summary>
        /// <returns>平均値</returns>
        protected override double GetMean()
        {
            // A non-positive mean (no values, or only AddEmpty entries) gives 0 instead of a log
            // of zero. Exponents 1 and 3 give linear 10 and 1000, mean 505, so this returns
            // log10(505) ≈ 2.703, not 2.
            if (_mean <= 0) return 0;
            return System.Math.Log10(_mean);
        }

        /// <summary>標準偏差を取得する。
        /// <para>標準偏差(σ)は分散(Σ^2)の平方根√を取る。</para>
        /// </summary>
        /// <returns>標準偏差</returns>
        protected override double GetStandardDeviation()
        {
            // The result is the sample deviation of the linear values 10^data, not of the
            // exponents; it stays 0 below two values or for a negative sqSum.
            if (_sqSum < 0 || _number <= 1) return 0;
            return System.Math.Sqrt(_sqSum / (_number - 1));
        }
        #endregion 内部メソッド

    }

}
