/*
 * Computes a combined day-evening-night level (Lden) or day-night level (Ldn) from per-time-zone
 * values. It keeps the result, and which of the two it is, in Lden and LdenName for the caller to
 * read after the call. The report configuration in AS60Config decides which: three enabled zones
 * give Lden, with 5 added to the evening value and 10 to the night value, and two give Ldn, with
 * 10 added to the night value. Zone spans in hours come from the configured start hours through
 * GetTimeZoneHour. ExecuteLdn reads a TimeZoneList and ExecuteDayLdn one dated TimeZoneDateItem,
 * each with an overload that defaults the channel to Main.
 */
using System;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// TimezoneのLdenの LDEN/LDNの判定
    /// </summary>
    public class TimezoneTansLoss
    {
        /// <summary>
        /// LdenかLdnかを取得するプロパティ
        /// </summary>
        private TimeZoneTransmission _LdenName;

        /// <summary>
        /// Lden/Ldnの値
        /// </summary>
        private float _Lden;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimezoneTansLoss()
        {
        }

        /// <summary>
        /// Lden/Ldnの判断式
        /// </summary>
        /// <param name="information">情報</param>
        /// <param name="timeZoneList">時間帯リスト</param>
        public void ExecuteLdn(AS60ConversionInformation information, TimeZoneList timeZoneList)
        {
            // The channel only matters for vibration data; the sound path calls GetCalcItems
            // without a channel.
            ExecuteLdn(information, timeZoneList, DataAdditionKind.Main);
        }

        /// <summary>
        /// Lden/Ldnの判断式
        /// </summary>
        /// <param name="information">情報</param>
        /// <param name="timeZoneList">時間帯リスト</param>
        /// <param name="vIndex">加速度入力BCD</param>
        public void ExecuteLdn(AS60ConversionInformation information, TimeZoneList timeZoneList, DataAdditionKind vIndex)
        {
            // One PowerStatistics object is reused and cleared before each zone, so its Sum
            // reflects only that zone's single value.
            CLCalculation.PowerStatistics daily = new CLCalculation.PowerStatistics();
            DataKind dataKind = DataKind.NoData;
            double sumtime,aSumTime;
            int daySize = 0, nightCount = 0, eveningCount = 0, amSumCount = 0;

            // DA40Viewer and vibration data read Leq directly. Other machines ask
            // Common.GetDataKindIndex for the Leq kind that matches their frequency and time
            // attributes.
            if (information.MachineName == MachineType.DA40Viewer)
            {
                dataKind = DataKind.Leq;
            }
            else if (information.MachineDisplay == MachineDisplayType.Vibration)
            {
                dataKind = DataKind.Leq;
            }
            else
            {
                dataKind = Common.GetDataKindIndex(information.MachineName, information.AttributeFreq, information.AttributeTime, DataDisplayKind.Leq);
            }
            daily.Clear();

            //OptionValid　0:OFF 1:ON
            int m = 0;
            // Counts the enabled zones. The loop bound follows TimeZoneTime, so both TimeZoneValid
            // and timeZoneList need at least as many entries as TimeZoneTime.
            for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
            {
                if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                {
                    m++;
                }

            }

            // With three enabled zones, index 0 is treated as day, 1 as evening and 2 as night.
            if (m == 3)
            {
                sumtime = 0;

                _LdenName = TimeZoneTransmission.Lden;
                for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
                {
                    daily.Clear();
                    if (information.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        // The no-data check runs for every configured zone, before that zone's
                        // enabled flag is looked at. Any float.MinValue sets Lden to
                        // float.MinValue and returns, with LdenName left as set above.
                        if (timeZoneList[i].GetCalcItems(dataKind, vIndex) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }
                    else
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }
                    if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                    {
                        if (i == 0)
                        {
                            if (information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                // Each zone value is divided by 10 before it is added. The evening
                                // and night branches first add 5 and 10, so a night value of 45
                                // enters as 5.5.
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind, vIndex) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind) / 10.0f, 0);
                            }
                            // A zone runs from its own start hour to the next zone's. With
                            // TimeZoneTime 7, 19, 22 the day span is GetTimeZoneHour(19, 7) = 12,
                            // and the zone's Sum is weighted by those hours.
                            daySize = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[1], AS60Config.Instance().ReportConfig.TimeZoneTime[0]);

                            aSumTime = daily.Sum * daySize;

                            sumtime = aSumTime;
                        }
                        else if (i == 1)
                        {
                            if (information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 5) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 5) / 10.0f, 0);
                            }
                            // With the same times, the evening span is GetTimeZoneHour(22, 19) =
                            // 3.
                            eveningCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[2], AS60Config.Instance().ReportConfig.TimeZoneTime[1]);

                            aSumTime = daily.Sum * eveningCount;

                            sumtime = sumtime + aSumTime;
                        }
                        else if (i == 2)
                        {
                            if (information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 10) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 10) / 10.0f, 0);
                            }
                            // The night span wraps past midnight: GetTimeZoneHour(7, 22) = 24 - 22
                            // + 7 = 9. The three spans 12 + 3 + 9 add up to the 24 used below only
                            // when the start hours are in day order.
                            nightCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[0], AS60Config.Instance().ReportConfig.TimeZoneTime[2]);

                            aSumTime = daily.Sum * nightCount;

                            sumtime = sumtime + aSumTime;

                            // The hour-weighted total is averaged over 24 hours and turned back
                            // into a level with 10·log10, then passed to Common.SingleRoundOff. A
                            // total of 0 would make Math.Log10 return negative infinity.
                            _Lden = Common.SingleRoundOff(Math.Log10(sumtime / 24.0) * 10.0, 1);
                            return;
                        }
                    }
                }
                // Reached when the loop ends without reaching an enabled index 2; Lden then keeps
                // its previous value.
                return;
            }
            else if (m == 2)
            {
                sumtime = 0;

                // With two enabled zones, index 0 is day and index 1 is night, with no evening
                // term.
                _LdenName = TimeZoneTransmission.Ldn;
                for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
                {
                    daily.Clear();
                    if (information.MachineDisplay == MachineDisplayType.Vibration)
                    {
                        // The no-data check runs for every configured zone here too, enabled or
                        // not.
                        if (timeZoneList[i].GetCalcItems(dataKind, vIndex) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            _LdenName = TimeZoneTransmission.Ldn;
                            return;
                        }
                    }
                    else
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            _LdenName = TimeZoneTransmission.Ldn;
                            return;
                        }
                    }

                    if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                    {
                        if (i == 0)
                        {
                            if (information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind, vIndex) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind) / 10.0f, 0);
                            }
                            daySize = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[1], AS60Config.Instance().ReportConfig.TimeZoneTime[0]);

                            aSumTime = daily.Sum * daySize;

                            sumtime = aSumTime;
                        }
                        else if (i == 1)
                        {
                            if (information.MachineDisplay == MachineDisplayType.Vibration)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 10) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 10) / 10.0f, 0);
                            }
                            // Night runs from index 1's start round to index 0's. With start hours
                            // 7 and 22, night is GetTimeZoneHour(7, 22) = 9 and day is
                            // GetTimeZoneHour(22, 7) = 15, which together give 24.
                            nightCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[0], AS60Config.Instance().ReportConfig.TimeZoneTime[1]);

                            aSumTime = daily.Sum * nightCount;

                            sumtime = sumtime + aSumTime;

                            // Same conversion as the three-zone case: the total is divided by 24,
                            // then 10·log10 is taken and the result rounded.
                            _Lden = Common.SingleRoundOff(Math.Log10(sumtime / 24.0) * 10.0, 1);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lden/Ldnの判断式
        /// </summary>
        /// <param name="information">情報</param>
        /// <param name="timeZoneList">時間帯リスト</param>
        public void ExecuteDayLdn(AS60ConversionInformation information, TimeZoneDateItem timeZoneList)
        {
            // Same Main default as ExecuteLdn; with byChannel false, the channel is not used at
            // all.
            ExecuteDayLdn(information, timeZoneList, DataAdditionKind.Main);
        }

        /// <summary>
        /// Lden/Ldnの判断式
        /// </summary>
        /// <param name="information">情報</param>
        /// <param name="timeZoneList">時間帯リスト</param>
        /// <param name="vIndex">加速度入力BCD</param>
        public void ExecuteDayLdn(AS60ConversionInformation information, TimeZoneDateItem timeZoneList, DataAdditionKind vIndex)
        {
            // Follows the same steps as ExecuteLdn, but reads one day's zone rows, and byChannel
            // decides which GetCalcItems overload is used.
            CLCalculation.PowerStatistics daily = new CLCalculation.PowerStatistics();
            DataKind dataKind = DataKind.NoData;
            double sumtime, aSumTime;
            int count = 0, daySize = 0, nightCount = 0, eveningCount = 0, amSumCount = 0;

            if (information.MachineName == MachineType.DA40Viewer)
            {
                dataKind = DataKind.Leq;
            }
            else if (information.MachineDisplay == MachineDisplayType.Vibration)
            {
                dataKind = DataKind.Leq;
            }
            else
            {
                dataKind = Common.GetDataKindIndex(information.MachineName, information.AttributeFreq, information.AttributeTime, DataDisplayKind.Leq);
            }
            // The NL-43 and NX-43RT series tallies keep their zone values under their channel, as the
            // vibration ones do (the overload without a channel reads Main); the other sound tallies keep
            // them under none.
            bool byChannel = information.MachineDisplay == MachineDisplayType.Vibration
                || Common.IsNL43Series(information.MachineName) || Common.IsNX43RT63RT(information.MachineName);
            daily.Clear();

            //OptionValid　0:OFF 1:ON
            for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
            {
                if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                {
                    count++;
                }
            }


            // Three enabled zones: the same day, evening and night weighting and hour spans as
            // ExecuteLdn.
            if (count == 3)
            {
                sumtime = 0;

                _LdenName = TimeZoneTransmission.Lden;
                for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
                {
                    daily.Clear();

                    // Whether GetCalcItems is given vIndex depends on byChannel, not on the
                    // display type alone.
                    if (byChannel)
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind, vIndex) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }
                    else
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }

                    // As in ExecuteLdn, any zone holding float.MinValue has already ended the call
                    // before this enabled-flag check.
                    if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                    {
                        if (i == 0)
                        {
                            if (byChannel)
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind, vIndex) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind) / 10.0f, 0);
                            }
                            daySize = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[1], AS60Config.Instance().ReportConfig.TimeZoneTime[0]);

                            aSumTime = daily.Sum * daySize;

                            sumtime = aSumTime;
                        }
                        else if (i == 1)
                        {
                            if (byChannel)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 5) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 5) / 10.0f, 0);
                            }
                            eveningCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[2], AS60Config.Instance().ReportConfig.TimeZoneTime[1]);

                            aSumTime = daily.Sum * eveningCount;

                            sumtime = sumtime + aSumTime;
                        }
                        else if (i == 2)
                        {
                            if (byChannel)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 10) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 10) / 10.0f, 0);
                            }
                            nightCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[0], AS60Config.Instance().ReportConfig.TimeZoneTime[2]);

                            aSumTime = daily.Sum * nightCount;

                            sumtime = sumtime + aSumTime;

                            // With start hours 7, 19 and 22, the spans 12, 3 and 9 are weighted
                            // and averaged over 24.
                            _Lden = Common.SingleRoundOff(Math.Log10(sumtime / 24.0) * 10.0, 1);
                            _LdenName = TimeZoneTransmission.Lden;
                            return;
                        }
                    }
                }
                return;
            }
            else if (count == 2)
            {
                // Two enabled zones: a day and night pair with 10 added to the night value, as in
                // ExecuteLdn.
                sumtime = 0;

                _LdenName = TimeZoneTransmission.Ldn;
                for (int i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
                {
                    daily.Clear();

                    if (byChannel)
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind, vIndex) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }
                    else
                    {
                        if (timeZoneList[i].GetCalcItems(dataKind) == float.MinValue)
                        {
                            _Lden = float.MinValue;
                            return;
                        }
                    }

                    if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                    {
                        if (i == 0)
                        {
                            if (byChannel)
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind, vIndex) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add(timeZoneList[i].GetCalcItems(dataKind) / 10.0f, 0);
                            }
                            daySize = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[1], AS60Config.Instance().ReportConfig.TimeZoneTime[0]);

                            aSumTime = daily.Sum * daySize;

                            sumtime = aSumTime;
                        }
                        else if (i == 1)
                        {
                            if (byChannel)
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind, vIndex) + 10) / 10.0f, 0);
                            }
                            else
                            {
                                daily.Add((timeZoneList[i].GetCalcItems(dataKind) + 10) / 10.0f, 0);
                            }
                            nightCount = GetTimeZoneHour(AS60Config.Instance().ReportConfig.TimeZoneTime[0], AS60Config.Instance().ReportConfig.TimeZoneTime[1]);

                            aSumTime = daily.Sum * nightCount;

                            sumtime = sumtime + aSumTime;

                            // Day (22, 7) = 15 and night (7, 22) = 9 for start hours 7 and 22; any
                            // other count of enabled zones leaves Lden and LdenName unchanged.
                            _Lden = Common.SingleRoundOff(Math.Log10(sumtime / 24.0) * 10.0, 1);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the whole hours from startHour to endHour on a 24-hour clock. When endHour is
        /// not after startHour the span wraps past midnight: (19, 7) gives 12, (7, 22) gives 9, and
        /// equal hours give 24, a full day.
        /// </summary>
        private int GetTimeZoneHour(int endHour, int startHour)
        {
            //7-19 7:00から19:00までの時間
            //22-7 22:00から7:00の時間が返ってくることを期待
            if (endHour <= startHour)
            {
                //0:00から7:00 7-0
                //　OR
                //22:00から7:00 7-22
                return 24 - startHour + endHour;
            }
            return endHour - startHour;
        }

        #region Value
        /// <summary>
        /// LdenかLdnかを取得する
        /// </summary>
        public TimeZoneTransmission LdenName
        {
            set
            {
                // Kept between calls: a call with neither two nor three enabled zones leaves this
                // and Lden as they were.
                this._LdenName = value;
            }
            get
            {
                return this._LdenName;
            }
        }

        /// <summary>
        /// Lden/Ldnの値を取得する
        /// </summary>
        public float Lden
        {
            set
            {
                this._Lden = value;
            }
            get
            {
                return this._Lden;
            }
        }
        #endregion
    }
}
