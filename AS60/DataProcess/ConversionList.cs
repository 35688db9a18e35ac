using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 複数データを出力する保存データの変換
    /// </summary>
    /// <remarks>
    /// One store of these models yields several data sets (Lp and Leq, channels, bands). The
    /// converter that derives from this class fills _Items, and AS60DataProcess takes them through
    /// Count and the indexer.
    /// </remarks>
    public class ConversionList
    {
        /// <summary>
        /// 変換したデータのリスト
        /// </summary>
        protected List<AS60ConversionData> _Items = new List<AS60ConversionData>();
        /// <summary>
        /// 処理の経過率に通知をするハンドル
        /// </summary>
        private StoreHandler _StoreEvent;
        /// <summary>
        /// 処理経過のイベント
        /// </summary>
        public event StoreHandler StoreEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _StoreEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _StoreEvent -= value; }
        }
        /// <summary>
        /// イベント呼び出し情報の構造体実装
        /// </summary>
        private ConversionEventArgs _ConversionEventArgs;
        private BackgroundWorker _bWorker;

        public ConversionList()
        {
            _ConversionEventArgs = new ConversionEventArgs();
        }

        /// <summary>
        /// 変換したデータ数
        /// </summary>
        public int Count
        {
            get { return _Items.Count; }
        }

        public AS60ConversionData this[int index]
        {
            get { return _Items[index]; }
        }

        public BackgroundWorker bWorker
        {
            get { return _bWorker; }
            set { _bWorker = value; }
        }

        /// <summary>
        /// The base class converts nothing and returns false.
        /// </summary>
        public virtual bool DataConversion(string storeName)
        {
            return false;
        }

        /// <summary>
        /// Converters that need the store folder override this; any other converts as
        /// DataConversion(storeName).
        /// </summary>
        public virtual bool DataConversion(string storeName, string storeFolder)
        {
            return DataConversion(storeName);
        }

        /// <summary>
        /// Converters that depend on the application type override this; any other converts as
        /// DataConversion(storeName).
        /// </summary>
        public virtual bool DataConversion(string storeName, ApplicationType appType)
        {
            return DataConversion(storeName);
        }

        /// <summary>
        /// 信号の変化をデリゲートに通知する
        /// </summary>
        protected void StoreProcessing(ProcessType value, int index, long allCount)
        {
            if (_StoreEvent != null)
            {
                if (index == 0)
                {
                    this._ConversionEventArgs.ProgressIndex = 0;
                }
                else if (allCount < index)
                {
                    this._ConversionEventArgs.ProgressIndex = 100;
                }
                else
                {
                    double idx = (double)index / (double)allCount;
                    this._ConversionEventArgs.ProgressIndex = (int)(idx * 100);
                }
                _ConversionEventArgs.StoreType = value;
                this._StoreEvent(this, this._ConversionEventArgs);
                // A handler cancels by setting StoreType to Cancel on the shared args object.
                if (this._ConversionEventArgs.StoreType == ProcessType.Cancel)
                    throw new StoreDataException(StoreError.Cancel);
            }
        }

        /// <summary>
        /// ｻｳﾝﾄﾞﾍｯﾀﾞ変換処理
        /// </summary>
        /// <remarks>
        /// Each line "file name,start,duration" of the sound index is one recorded sound; the
        /// duration may carry a day part, "1d02:00:00". Lines with fewer fields are settings and
        /// are skipped. Every data set of the store gets its own copy of each sound, since the
        /// project later rewrites the file name per data set.
        /// </remarks>
        /// <param name="storeName">サウンド管理ファイル名</param>
        protected void ConversionWaveHeader(string storeName)
        {
            string str;
            string[] item;
            DateTime startDate;
            TimeSpan mTime;
            int period;

            StreamReader fp = new StreamReader(storeName);
            try
            {
                while ((str = fp.ReadLine()) != null)
                {
                    StoreProcessing(ProcessType.FileRead, 0, 0);

                    item = str.Split(',');
                    if (item.Length <= 2)
                    {
                        continue;
                    }

                    startDate = Common.DateTimeParse(item[1], true);
                    string[] time = item[2].Trim().Split('d');
                    if (time.Length > 1)
                    {
                        period = int.Parse(time[0].Trim());
                        mTime = TimeSpan.Parse(time[1]) + TimeSpan.FromDays(period);
                    }
                    else
                    {
                        mTime = TimeSpan.Parse(time[0]);
                    }

                    for (int i = 0; i < _Items.Count; i++)
                    {
                        SoundDataItem soundItem = new SoundDataItem();
                        soundItem.StartDate = startDate;
                        soundItem.EndDate = startDate.AddMilliseconds(mTime.TotalMilliseconds);
                        soundItem.SoundFileName = item[0];
                        _Items[i].InformationData.SoundList.AddItem(soundItem);
                    }
                }
            }
            catch (StoreDataException)
            {
                // A cancel from StoreProcessing passes on unchanged.
                throw;
            }
            catch
            {
                throw new StoreDataException(StoreError.SoundConv);
            }
            finally
            {
                fp.Close();
                fp.Dispose();
            }
        }
    }
}
