/*
 * Extends the interval merging to four sound channels, with separate over- and under-range
 * intervals kept for each channel. setOverUnderNL43 takes one sample plus per-channel over and
 * under flags. For each channel it opens or extends the interval, and when that channel's flag
 * clears it emits the interval to mInfo's list for that channel. closeOverUnderPeriod emits
 * whatever is still open at the end, and init resets these arrays along with the inherited state.
 */
using System;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// for NL-43/53
    /// </summary>
    public class SupDataMergeNL43 : SupDataMerge
    {
        /// <summary>
        /// Slot i belongs to channel 1 &lt;&lt; i, and MinValue in a start slot means that channel
        /// has no open interval. These arrays are separate from the base class's private single
        /// over and under fields.
        /// </summary>
        DateTime[] OvrStaDateTime = new DateTime[4];
        DateTime[] OvrEndDateTime = new DateTime[4];
        DateTime[] UndStaDateTime = new DateTime[4];
        DateTime[] UndEndDateTime = new DateTime[4];

        public SupDataMergeNL43(AS60ConversionInformation info, double AddSampling) : base(info, AddSampling)
        {
        }

        /// <summary>
        /// Resets the base state first, then every channel slot, so no interval survives into the
        /// next run.
        /// </summary>
        public override void init()
        {
            base.init();

            for (int i = 0; i < 4; i++)
            {
                // ----Overrange
                OvrStaDateTime[i] = DateTime.MinValue;
                OvrEndDateTime[i] = DateTime.MinValue;

                // ----Under
                UndStaDateTime[i] = DateTime.MinValue;
                UndEndDateTime[i] = DateTime.MinValue;
            }
        }

        /// <summary>
        /// NL-43/53用OverUnder判定処理
        /// </summary>
        public void setOverUnderNL43(bool[] over, bool[] under, AS60ConversionItem ReadData)
        {
            // over and under need at least 4 entries each, and index i is the sound channel flag
            // 1 << i (Main, Sub1 to Sub3).
            // Each channel opens and closes its intervals on its own, so one sample can close one
            // channel's interval while another channel's stays open.
            for (int i = 0; i < 4; i++)
            {
                // ----Overrange(騒音)
                if (over[i])
                {
                    //開始日時がまだ無ければ設定
                    if (OvrStaDateTime[i] == DateTime.MinValue)
                    {
                        OvrStaDateTime[i] = ReadData.EventDateTime;
                    }
                    //終了日時は必ず設定
                    OvrEndDateTime[i] = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                    // till the last millisecond
                    OvrEndDateTime[i] = OvrEndDateTime[i].AddMilliseconds(-1);
                }
                else
                {
                    //OVERデータの切り替わりポイント
                    //開始日時が入っているならOVERデータを登録
                    if (OvrStaDateTime[i] != DateTime.MinValue)
                    {
                        SupDataItem item = new SupDataItem();
                        item.StartDate = OvrStaDateTime[i];
                        item.EndDate = OvrEndDateTime[i];

                        // Index 0 to 3 becomes channel value 1, 2, 4 or 8, which picks the
                        // per-channel list; for example i = 2 gives 4.
                        SoundChannel wch = (SoundChannel)(1 << i);
                        mInfo.OverDataSoundList(wch).AddItem(item);

                        // Clearing the slot lets this channel's next over sample start a new
                        // interval rather than extend the one just emitted.
                        OvrStaDateTime[i] = DateTime.MinValue;
                        OvrEndDateTime[i] = DateTime.MinValue;
                    }
                }

                // ----Under(騒音)
                if (under[i])
                {
                    //開始日時がまだ無ければ設定
                    if (UndStaDateTime[i] == DateTime.MinValue)
                    {
                        UndStaDateTime[i] = ReadData.EventDateTime;
                    }
                    //終了日時は必ず設定
                    UndEndDateTime[i] = ReadData.EventDateTime.AddMilliseconds(mAddSampling);

                    // till the last millisecond
                    UndEndDateTime[i] = UndEndDateTime[i].AddMilliseconds(-1);
                }
                else
                {
                    //UNDERデータの切り替わりポイント
                    //開始日時が入っているならUNDERデータを登録
                    if (UndStaDateTime[i] != DateTime.MinValue)
                    {
                        SupDataItem item = new SupDataItem();
                        item.StartDate = UndStaDateTime[i];
                        item.EndDate = UndEndDateTime[i];

                        SoundChannel wch = (SoundChannel)(1 << i);
                        mInfo.UnderDataSoundList(wch).AddItem(item);

                        // Same reset as for over-range: the next under sample on this channel
                        // opens a new interval.
                        UndStaDateTime[i] = DateTime.MinValue;
                        UndEndDateTime[i] = DateTime.MinValue;
                    }
                }
            }
        }   //setOverUnderNL43

        /// <summary>
        /// closeOverUnderPeriod
        /// </summary>
        public override void closeOverUnderPeriod()
        {
            // Does not call the base version, so an interval opened through the inherited
            // setOverUnder is not emitted here. Only the per-channel arrays are flushed, and they
            // are not reset, so calling this again without init emits the same intervals a second
            // time.
            for (int i = 0; i < 4; i++)
            {
                // ----Overrange
                if (OvrStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = OvrStaDateTime[i];
                    item.EndDate = OvrEndDateTime[i];

                    // Uses the same index-to-channel mapping as setOverUnderNL43, so each flushed
                    // interval lands in the list its run would otherwise have reached.
                    SoundChannel wCh = (SoundChannel)(1 << i);
                    mInfo.OverDataSoundList(wCh).AddItem(item);
                }

                // ----Under
                if (UndStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = UndStaDateTime[i];
                    item.EndDate = UndEndDateTime[i];

                    SoundChannel wCh = (SoundChannel)(1 << i);
                    mInfo.UnderDataSoundList(wCh).AddItem(item);
                }
            }
        }
    }
}
