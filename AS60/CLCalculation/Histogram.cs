/*
 * Counts integer levels in an inclusive range from MinIndex to MaxIndex as a frequency array
 * indexed by value minus the minimum, and answers order statistics from those counts. Add drops
 * values outside the range. Summary and Median walk the cumulative counts until they reach a rank
 * that GetPosition derives from a percentage and the accepted-data count. Maximum, Minimum and
 * Mode scan the array directly. Changing the range goes through SetRange, which reallocates the
 * array and discards every count collected so far.
 */
using System;

namespace Drameza.ELVERIX.AS60.CLCalculation
{
    public class Histogram
    {
        /// <summary>
        /// データ収集用配列
        /// </summary>
        int[] _intArray;

        /// <summary>
        /// データ数
        /// </summary>
        int _number;

        /// <summary>
        /// 保持する最大値のインデックス
        /// </summary>
        int _maxIndex;

        /// <summary>
        /// 保持する最小値のインデックス
        /// </summary>
        int _minIndex;

        /// <summary>
        /// 配列サイズ
        /// </summary>
        int _size;

        /// <summary>
        /// The range is inclusive at both ends, so (0, 255) yields 256 bins; SetRange allocates the
        /// array before Clear touches it.
        /// </summary>
        public Histogram(int minIndx, int maxIndex)
        {
            _intArray = null;
            SetRange(minIndx, maxIndex);
        }

        /// <summary>
        /// ヒストグラム配列の初期化処理
        /// </summary>
        public void Clear()
        {
            // Only _size bins are reset; the array must already hold at least that many elements,
            // which SetRange guarantees.
            for (int i = 0; i < _size; i++)
            {
                _intArray[i] = 0;
            }
            _number = 0;
        }

        /// <summary>
        /// ヒストグラム配列にレベルを記録
        /// </summary>
        /// <param name="data"></param>
        public void Add(int data)
        {
            // Rejected values are not added to _number, so percentages and the median relate only
            // to in-range data.
            if ((data < _minIndex) || (data > _maxIndex))
            {
                return;
            }

            // Converts the level to a zero-based bin, e.g. with a minimum of 10 the value 13 lands
            // in bin 3.
            int reg = data - _minIndex;

            _intArray[reg]++;   //レベル頻度を１増やす
            _number++;          //全データ数を１増やす
        }

        /// <summary>
        /// 指定したパーセントのレベルを求める
        /// </summary>
        /// <param name="Percentage">パーセント値(50.0 　⇒　50%)</param>
        /// <returns></returns>
        public int Summary(double percentage)
        {
            /* 変数初期化 */
            int val = 0;
            // reg is a 1-based rank that shrinks by each bin's count until a bin holds it. With
            // counts [2,3,5] and 50%, rank 5 passes bin 0 (reg becomes 3) and stops at bin 1. A
            // rank of 0 stops at the first bin, so the result is then _minIndex.
            int reg = GetPosition(percentage);

            /* 合計処理 */
            for (int i = 0; i < _size; i++)
            {
                if (_intArray[i] >= reg)
                {
                    val = i;
                    break;
                }
                reg -= _intArray[i];
            }
            return (val + _minIndex);
        }

        #region プロパティ
        //==============================================
        /// <summary>
        /// パーセントデータが計算可能かチェック
        /// </summary>
        /// <param name="Percentage"></param>
        public bool IsValidPercent(double percentage)
        {
            // A rank of 0 comes from an empty histogram or a percentage too small for the data
            // count; Summary would then just return the minimum bound.
            return (0 < GetPosition(percentage));
        }
        #endregion

        #region プロパティ
        //==============================================
        //プロパティ
        public int MaxIndex
        {
            get
            {
                return _maxIndex;
            }
            set
            {
                // The setter only acts when the new maximum is larger; otherwise the range stays
                // as it is.
                SetMaxIndex(value);
            }
        }
        public int MinIndex
        {
            get
            {
                return _minIndex;
            }
            set
            {
                // Any new minimum below the current maximum reallocates, whether it lowers or
                // raises the bound; values at or above the maximum are ignored.
                SetMinIndex(value);
            }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        public int Maximum
        {
            get
            {
                return GetMaximum();
            }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public int Minimum
        {
            get
            {
                return GetMinimum();
            }
        }

        /// <summary>
        /// 中央値
        /// </summary>
        public int Median
        {
            get
            {
                return GetMedian();
            }
        }

        /// <summary>
        /// 最頻値
        /// </summary>
        public int Mode
        {
            get
            {
                return GetMode();
            }
        }

        /// <summary>
        /// 有効データ数
        /// </summary>
        public int DataNumber
        {
            get
            {
                return _number;
            }
        }
        #endregion

        #region プライベート関数
        //==============================================
        //プライベート関数
        /// <summary>
        /// 最大インデックス変更
        /// </summary>
        /// <param name="MaxIndex"></param>
        private void SetMaxIndex(int maxIndex)
        {
            // 拡張の場合のみ領域を再確保
            if(_maxIndex >= maxIndex)
                return;

            // Reallocation through SetRange loses all counts and resets the data count.
            SetRange(_minIndex, maxIndex);
        }

        /// <summary>
        /// 最小インデックス変更
        /// </summary>
        /// <param name="MinIndex"></param>
        private void SetMinIndex(int minIndex)
        {
            // 縮小の場合のみ領域を再確保
            if(minIndex >= _maxIndex)
                return;

            SetRange(minIndex, _maxIndex);
        }

        /// <summary>
        /// 保持レベルレンジ初期化処理(配列を再確保して初期化)
        /// </summary>
        /// <param name="minIndex"></param>
        /// <param name="maxIndex"></param>
        private void SetRange(int minIndex, int maxIndex)
        {
            // いったん解放
            _intArray = null;

            // 保持インデックス値更新 
            _minIndex = minIndex;
            _maxIndex = maxIndex;

            // 配列サイズ更新 
            _size = maxIndex - minIndex + 1;

            // 配列確保(0初期化)
            _intArray = new int[_size];

            // The new array is already zero-filled; Clear is still needed to reset _number.
            Clear();
        }

        /// <summary>
        /// 最大値取得処理
        /// </summary>
        /// <returns></returns>
        private int GetMaximum()
        {
            // Scans downward so the first occupied bin found is the highest recorded value.
            for (int i = (_size - 1); i >= 0; i--)
            {
                if (_intArray[i] > 0)
                {
                    return (i + _minIndex);
                }
            }
            // With no data the result is one below the range, a value Add could never have stored.
            return (_minIndex - 1);
        }

        /// <summary>
        /// 最小値取得処理
        /// </summary>
        /// <returns></returns>
        private int GetMinimum()
        {
            for (int i = 0; i < _size; i++)
            {
                if (_intArray[i] > 0)
                {
                    return (i + _minIndex);
                }
            }
            // With no data the result is one above the range.
            return (_maxIndex + 1);
        }

        /// <summary>
        /// 中央値取得処理
        /// </summary>
        private int GetMedian()
        {
            int val = 0;
            // Same rank walk as Summary, fixed at 50%.
            int reg = GetPosition(50.0);

            for (int i = 0; i < _size; i++)
            {
                if (_intArray[i] >= reg)
                {
                    val = i;
                    break;
                }
                reg -= _intArray[i];
            }
            return (val + _minIndex);
        }

        /// <summary>
        /// 最頻値取得処理
        /// </summary>
        private int GetMode()
        {
            int val = 0;
            // The comparison is strict, so ties go to the lowest value, and an empty histogram
            // returns _minIndex.
            int max = _intArray[0];
            for (int i = 1; i < (_size); i++)
            {
                if (_intArray[i] > max)
                {
                    val = i;
                    max = _intArray[i];
                }
            }
            return (val + _minIndex);
        }
        #endregion

        /// <summary>
        /// ソート用順位へパーセント計算
        /// </summary>
        /// <param name="Percentage"></param>
        /// <returns></returns>
        private int GetPosition(double percentage)
        {
            // Percentages are clamped to 0..100 so the rank never exceeds the data count.
            if (0 > percentage)
            {
                percentage = 0;
            }

            if (100.0 < percentage)
            {
                percentage = 100.0;
            }
            // Rounds _number * percentage / 100 half up: for 7 values at 50%, 7 plus 1 is 8,
            // halved to rank 4; for 10 values, 10 plus 1 is 11, truncated to rank 5.
            return (int)Math.Truncate((Math.Truncate((_number * percentage * 2) / 100.0) + 1.0) / 2.0);
        }
    }
}
