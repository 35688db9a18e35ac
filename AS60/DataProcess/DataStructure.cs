/*
 * Holds statistics and time-zone results for charts and reports. StatisticsDataList keeps
 * AS60ConversionItem rows and tracks the running maximum and minimum of their calculated values
 * for the Y scale. StatisticsDateitem is such a list with a date, and StatisticsDateList collects
 * those days and takes its extremes from theirs. TimeZoneList keeps TimeZoneItem rows, each a
 * conversion item with start and end hours, plus six Lden slots and six vibration channels;
 * TimeZoneDateItem adds a date to it, and TimeZoneDateList collects the dated lists. Each CopyTo
 * or CopyToAll fills the instance it is called on from its argument.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    #region  統計処理データ構造体定義 public class StatisticsDateList
    /// <summary>
    /// 統計処理データの領域
    /// </summary>
    public class StatisticsDateList
    {
        /// <summary>
        /// 最大値
        /// </summary>
        private float _MaxData;

        /// <summary>
        /// 最小値
        /// </summary>
        private float _MinData;

        /// <summary>
        /// 統計処理データの領域
        /// </summary>
        List<StatisticsDateitem> _Items = new List<StatisticsDateitem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>

        public StatisticsDateList()
        {
            // The extremes start at opposite sentinels, so the first AddItem sets both. An empty
            // list reports MaxData as float.MinValue and MinData as float.MaxValue.
            this.Clear();
            _MaxData = float.MinValue;
            _MinData = float.MaxValue;
        }

        /// <summary>
        /// 内部の情報をクリアにする
        /// </summary>
        public void Clear()
        {
            // Only the rows are removed; MaxData and MinData keep the range they already had.
            _Items.Clear();
        }

        /// <summary>
        /// 一件のデータを追加する
        /// </summary>
        /// <param name="value">追加データ</param>
        public void AddItem(StatisticsDateitem value)
        {
            _Items.Add(value);
            // Takes each day's own extremes as they stand, which are still the sentinels if that
            // day holds no values.
            _MaxData = Math.Max(_MaxData, value.MaxData);
            _MinData = Math.Min(_MinData, value.MinData);
        }

        /// <summary>
        /// Yの目盛りのデータを計算する
        /// </summary>
        public void UpdateYScaleData()
        {
            // Each day's extremes are refreshed first and then folded into this list's. The
            // extremes are never reset, so the range can widen here but never narrow.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].UpdateYScaleData();
                _MaxData = Math.Max(_MaxData, _Items[i].MaxData);
                _MinData = Math.Min(_MinData, _Items[i].MinData);
            }
        }

        #region Value
        /// 外部からの値取得用プロパティ。その１

        /// <summary>
        /// 最大値
        /// </summary>
        public float MaxData
        {
            get { return _MaxData; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public float MinData
        {
            get { return _MinData; }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// 添え字からデータを取得する
        /// </summary>
        public StatisticsDateitem this[int index]
        {
            set
            {
                this._Items[index] = value;
            }
            get
            {
                return this._Items[index];
            }
        }
        #endregion

    }
    #endregion

    #region 統計処理データ構造体定義 public class StatisticsDataList
    /// <summary>
    /// 統計処理データの領域
    /// </summary>
    public class StatisticsDataList
    {
        /// <summary>
        /// 最大値
        /// </summary>
        private float _MaxData;

        /// <summary>
        /// 最小値
        /// </summary>
        private float _MinData;

        /// <summary>
        /// 統計処理データの領域
        /// </summary>
        List<AS60ConversionItem> _Items = new List<AS60ConversionItem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>

        public StatisticsDataList()
        {
            // Same sentinel start as StatisticsDateList: MaxData float.MinValue and MinData
            // float.MaxValue until values arrive.
            this.Clear();
            _MaxData = float.MinValue;
            _MinData = float.MaxValue;
        }

        /// <summary>
        /// Fills this list from value. The rows are cleared, the extremes are taken over as they
        /// are, and each row is rebuilt as a new AS60ConversionItem, so this list holds its own row
        /// objects rather than the source's.
        /// </summary>
        public void CopyTo(StatisticsDataList value)
        {
            _Items.Clear();
            _MaxData = value.MaxData;
            _MinData = value.MinData;
            for (int i = 0; i < value.Count; i++)
            {
                AS60ConversionItem item = new AS60ConversionItem();
                // The new item's CopyTo is given the source row at the same index, which keeps the
                // row order of the source.
                item.CopyTo((AS60ConversionItem)value[i]);
                _Items.Add(item);
            }
        }

        /// <summary>
        /// 内部の情報をクリアにする
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// 一件のデータを追加する
        /// </summary>
        /// <param name="value">追加データ</param>
        public void AddItem(AS60ConversionItem value)
        {
            _Items.Add(value);
            // Every calculated value can raise the maximum. float.MinValue, the no-data marker, is
            // kept out of the minimum; it cannot raise the maximum anyway, because the maximum
            // starts at float.MinValue.
            foreach (AS60ConversionItems item in value.CalcItems)
            {
                _MaxData = Math.Max(_MaxData, item.Value);
                if (item.Value != float.MinValue)
                {
                    _MinData = Math.Min(_MinData, item.Value);
                }
            }
        }
        /// <summary>
        /// Yの目盛りのデータを計算する
        /// </summary>
        public void UpdateYScaleData()
        {
            // Rescans every row with the same rule as AddItem, without resetting the extremes
            // first.
            for (int i = 0; i < _Items.Count; i++)
            {
                foreach (AS60ConversionItems item in _Items[i].CalcItems)
                {
                    _MaxData = Math.Max(_MaxData, item.Value);
                    if (item.Value != float.MinValue)
                    {
                        _MinData = Math.Min(_MinData, item.Value);
                    }
                }
            }
        }

        #region Value
        /// 外部からの値取得用プロパティ。その１

        /// <summary>
        /// 最大値
        /// </summary>
        public float MaxData
        {
            get { return _MaxData; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public float MinData
        {
            get { return _MinData; }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// 添え字からデータを取得する
        /// </summary>
        public AS60ConversionItem this[int index]
        {
            set
            {
                this._Items[index] = value;
            }
            get
            {
                return this._Items[index];
            }
        }
        #endregion
    }
    #endregion
    
    #region 統計処理データ構造体定義 public class StatisticsDateitem
    /// <summary>
    /// 統計処理データの領域
    /// </summary>
    public class StatisticsDateitem : StatisticsDataList
    {
        private DateTime _DailyDate;
        private bool _Valid;

        /// <summary>
        /// 毎日の日付
        /// </summary>
        public DateTime DailyDate { get { return _DailyDate; } set { _DailyDate = value; } }
        /// <summary>
        /// 毎日の日付の有効データ
        /// </summary>
        public bool Valid { get { return _Valid; } set { _Valid = value; } }

        /// <summary>
        /// 毎日統計処理データ
        /// </summary>
        /// <param name="value"></param>
        public void CopyTo(StatisticsDateitem value)
        {
            // DailyDate is copied first; the base call then replaces the rows and the extremes.
            _DailyDate = value.DailyDate;
            base.CopyTo(value);
        }

    }
    #endregion

    #region 時間帯データ構造体定義 public class TimeZoneDateList

    /// <summary>
    /// 時間帯データの領域
    /// </summary>
    public class TimeZoneDateList
    {
        /// <summary>
        /// 時間帯データの領域
        /// </summary>
        List<TimeZoneDateItem> _Items = new List<TimeZoneDateItem>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeZoneDateList()
        {
            this.Clear();
        }

        /// <summary>
        /// 内部の情報をクリアにする
        /// </summary>
        public void Clear()
        {
            _Items.Clear();
        }

        /// <summary>
        /// 一件のデータを追加する
        /// </summary>
        /// <param name="value">代入データ</param>
        public void AddItem(TimeZoneDateItem value)
        {
            // No range tracking here, unlike the statistics lists; rows are only appended.
            _Items.Add(value);
        }

        #region Value
        /// 外部からの値取得用プロパティ。その１
        /// <summary>
        /// 件数
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }
        /// <summary>
        /// 添え字からデータを取得する
        /// </summary>
        public TimeZoneDateItem this[int index]
        {
            set
            {
                this._Items[index] = value;
            }
            get
            {
                return this._Items[index];
            }
        }
        #endregion
    }
    #endregion
    
    #region 時間帯データ構造体定義 public class TimeZoneList

    /// <summary>
    /// 時間帯データの領域.
    /// </summary>
    /// <remarks> 時間帯データの領域定義です。</remarks>
    public class TimeZoneList
    {
        /// <summary>
        /// The Lden or Ldn label that goes with the values in _Lden; both copy methods take it over
        /// from the source.
        /// </summary>
        private TimeZoneTransmission _LdenName;
        /// <summary>
        /// 時間帯データの領域
        /// </summary>
        List<TimeZoneItem> _Items = new List<TimeZoneItem>();

        #region <<--振動対応4.2.0-->>
        /// <summary>
        /// Six slots. Slot 0 is what the Lden property reads and writes, and LdenVibration returns
        /// the whole list, including that slot.
        /// </summary>
        private List<float> _Lden = new List<float>();

        /// <summary>
        /// 入力チャンネル
        /// </summary>
        private List<VibrationChannel> _Channel = new List<VibrationChannel>();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeZoneList()
        {
            this.Clear();
        }

        /// <summary>
        /// 内部の情報をクリアにする
        /// </summary>
        public void Clear()
        {
            #region <<--振動対応4.2.0-->>
            // Refilled with six float.MinValue slots and six Non channels, so that the writes by
            // index in CopyTo and CopyToAll, and reads through Lden, find their slots.
            _Lden.Clear();
            _Lden.Add(float.MinValue);
            _Lden.Add(float.MinValue);
            _Lden.Add(float.MinValue);
            _Lden.Add(float.MinValue);
            _Lden.Add(float.MinValue);
            _Lden.Add(float.MinValue);

            _Channel.Clear();
            _Channel.Add(VibrationChannel.Non);
            _Channel.Add(VibrationChannel.Non);
            _Channel.Add(VibrationChannel.Non);
            _Channel.Add(VibrationChannel.Non);
            _Channel.Add(VibrationChannel.Non);
            _Channel.Add(VibrationChannel.Non);
            #endregion
            // The rows are emptied last; neither the Lden slots nor the channels depend on them.
            _Items.Clear();
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="source"></param>
        public void CopyTo(TimeZoneList source)
        {
            //コピー先を初期化
            _Items.Clear();

            // Copied by index into the existing slots, so the source list must be no longer than
            // this one, which holds six after Clear, or the assignment throws
            // ArgumentOutOfRangeException. Channel is left as it is.
            for (int i = 0; i < source.LdenVibration.Count; i++)
            {
                _Lden[i] = source.LdenVibration[i];
            }

            _LdenName = source.LdenName;

            // Each row is rebuilt as a new TimeZoneItem, so the two lists do not hold the same row
            // objects.
            for (int i = 0; i < source.Count; i++)
            {
                TimeZoneItem item = new TimeZoneItem();
                item.StartHour = source[i].StartHour;
                item.EndHour = source[i].EndHour;
                // The hours are set first; the item's own CopyTo is then given the source row.
                item.CopyTo(source[i]);
                this._Items.Add(item);
            }
        }
        #region <<--振動対応4.2.0-->>
        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="source"></param>
        public void CopyToAll(TimeZoneList source)
        {
            //コピー先を初期化
            _Items.Clear();
            #region <<--振動対応4.2.0-->>
            // コピー元データを代入
            _Lden[0] = source.Lden;

            // Slot 0 was already taken from source.Lden, which reads the same slot, so the loop
            // starts at 1. The slot values end up the same as with CopyTo.
            for (int i = 1; i < source.LdenVibration.Count; i++)
            {
                _Lden[i] = source.LdenVibration[i];
            }

            _LdenName = source.LdenName;
            #endregion
            for (int i = 0; i < source.Count; i++)
            {
                TimeZoneItem item = new TimeZoneItem();
                item.StartHour = source[i].StartHour;
                item.EndHour = source[i].EndHour;
                // The first three supplement values are copied by index whatever the count, so
                // both rows need at least three slots. A fourth, or a fourth and fifth, follow
                // only when the source holds exactly four or exactly five.
                item.VibrationSupplement[0] = source[i].VibrationSupplement[0];
                item.VibrationSupplement[1] = source[i].VibrationSupplement[1];
                item.VibrationSupplement[2] = source[i].VibrationSupplement[2];
                if (source[i].VibrationSupplement.Count == 4)
                {
                    item.VibrationSupplement[3] = source[i].VibrationSupplement[3];
                }
                if (source[i].VibrationSupplement.Count == 5)
                {
                    item.VibrationSupplement[3] = source[i].VibrationSupplement[3];
                    item.VibrationSupplement[4] = source[i].VibrationSupplement[4];
                }

                // The calculated values are re-added one by one with index, octave and value,
                // instead of going through the row's CopyTo as in CopyTo above.
                foreach (AS60ConversionItems items in source[i].CalcItems)
                {
                    item.Add(items.Index, items.Octave, items.Value);
                }
                this._Items.Add(item);
            }
        }
        #endregion
        /// <summary>
        /// 一件のデータを追加する
        /// </summary>
        /// <param name="value">代入データ</param>
        public void AddItem(TimeZoneItem value)
        {
            _Items.Add(value);
        }

        #region Value
        /// 外部からの値取得用プロパティ。その１
        /// <summary>
        /// 件数
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        #region <<--振動対応4.2.0-->>
        /// <summary>
        /// Lden is slot 0 of the list that LdenVibration returns. Replacing that list through its
        /// setter also changes what Lden reads and writes.
        /// </summary>
        public float Lden
        {
            get { return _Lden[0]; }
            set { _Lden[0] = value; }
        }

        public List<float> LdenVibration
        {
            get { return _Lden; }
            set { _Lden = value; }
        }


        /// <summary>
        /// Holds six Non entries after Clear; neither copy method changes them.
        /// </summary>
        public List<VibrationChannel> Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }
        #endregion
 

        /// <summary>
        /// ldenの変更名.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public TimeZoneTransmission LdenName
        {
            get { return _LdenName; }
            set { _LdenName = value; }
        }

        /// <summary>
        /// 添え字からデータを取得する
        /// </summary>
        public TimeZoneItem this[int index]
        {
            set
            {
                this._Items[index] = value;
            }
            get
            {
                return this._Items[index];
            }
        }
        #endregion
    }
    #endregion

    #region 時間帯データ構造体定義 public class TimeZoneDateItem

    /// <summary>
    /// 時間帯データの領域.
    /// </summary>
    /// <remarks></remarks>
    public class TimeZoneDateItem : TimeZoneList
    {
        #region Values

        /// <summary>
        /// TimeZoneDateItem adds only this date and the Valid flag to TimeZoneList. The inherited
        /// copy methods do not copy either of them.
        /// </summary>
        private DateTime _DailyDate;
        /// <summary>
        /// 毎日の日付.
        /// </summary>
        /// <remarks></remarks>
        public DateTime DailyDate { get { return _DailyDate; } set { _DailyDate = value; } }

        private bool _Valid;
        /// <summary>
        /// 毎日の日付の有効データ.
        /// </summary>
        /// <remarks></remarks>
        public bool Valid { get { return _Valid; } set { _Valid = value; } }
        #endregion
    }
    #endregion

    #region 時間帯データ構造体定義 public class TimeZoneItem
    /// <summary>
    /// 時間帯データの領域.
    /// </summary>
    /// <remarks></remarks>
    public class TimeZoneItem : AS60ConversionItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeZoneItem()
        {
            // int.MinValue marks an hour that has not been set; both copy methods overwrite it
            // from the source row.
            _StartHour = int.MinValue;
            _EndHour = int.MinValue;
        }

        #region Value
        // プロパティ
        private int _StartHour;
        /// <summary>
        /// 開始時間.
        /// </summary>
        /// <remarks></remarks>
        public int StartHour
        {
            get { return _StartHour; }
            set { _StartHour = value; }
        }
        private int _EndHour;
        /// <summary>
        /// 終了時間.
        /// </summary>
        /// <remarks></remarks>
        public int EndHour
        {
            get { return _EndHour; }
            set { _EndHour = value; }
        }
        #endregion
    }
    #endregion
}
