/*
 * Extends the interval merging to three vibration channels, keeping over- and under-range
 * intervals per channel instead of the base class's single pair. For each channel, setOverUnderVM
 * opens or extends the interval from one sample's flags and emits it to mInfo's vibration list for
 * that channel once the flag clears. closeOverUnderPeriod flushes intervals still open after the
 * last sample, and init clears these arrays after resetting the base state.
 */
using System;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// for VM-57XX
    /// </summary>
    public class SupDataMergeVM : SupDataMerge
    {
        /// <summary>
        /// Slot i belongs to channel 1 &lt;&lt; i, so slots 0, 1 and 2 hold channels 1, 2 and 4.
        /// MinValue in a start slot means that channel has nothing open.
        /// </summary>
        DateTime[] OvrStaDateTime = new DateTime[3];
        DateTime[] OvrEndDateTime = new DateTime[3];
        DateTime[] UndStaDateTime = new DateTime[3];
        DateTime[] UndEndDateTime = new DateTime[3];

        public SupDataMergeVM(AS60ConversionInformation info, double AddSampling) : base(info,AddSampling)
        {
        }

        /// <summary>
        /// Calls the base reset first so marker, user, invalid and base over and under state are
        /// cleared too, then clears each channel slot.
        /// </summary>
        public override void init()
        {
            base.init();

            for(int i = 0; i < 3; i++)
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
        /// VM用OverUnder判定処理
        /// </summary>
        public void setOverUnderVM(bool[] over, bool[] under, AS60ConversionItem ReadData)
        {
            // over and under need at least 3 entries each, and index i is the vibration channel
            // flag 1 << i (X, Y, Z).
            // Each channel opens and closes its intervals on its own, so one sample can close one
            // channel's interval while another channel's stays open.
            for (int i = 0; i < 3; i++)
            {
                // ----Overrange(振動)
                if (over[i])
                {
                    //開始日時がまだ無ければ設定
                    if (OvrStaDateTime[i] == DateTime.MinValue)
                    {
                        // A run's start comes from its first flagged sample only; later samples in
                        // the run leave it alone.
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

                        // The cast turns index 0, 1 or 2 into channel value 1, 2 or 4, which
                        // selects the per-channel over list.
                        VibrationChannel wCh = (VibrationChannel)(1 << i);
                        mInfo.OverDataVibrationList(wCh).AddItem(item);

                        // Clearing the slot makes the channel's next over sample start a new
                        // interval instead of lengthening the one just emitted.
                        OvrStaDateTime[i] = DateTime.MinValue;
                        OvrEndDateTime[i] = DateTime.MinValue;
                    }
                }

                // ----Under(振動)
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

                        VibrationChannel wCh = (VibrationChannel)(1 << i);
                        mInfo.UnderDataVibrationList(wCh).AddItem(item);

                        // Same reset as for over-range, for this channel's under interval only.
                        UndStaDateTime[i] = DateTime.MinValue;
                        UndEndDateTime[i] = DateTime.MinValue;
                    }
                }
            }
        }   //setOverUnderVM

        /// <summary>
        /// closeOverUnderPeriod
        /// </summary>
        public override void closeOverUnderPeriod()
        {
            // Does not call the base version, so intervals opened through the inherited
            // setOverUnder are not emitted here. Open channel slots are flushed but not cleared,
            // so a repeated call without init emits them again.
            for(int i = 0; i < 3; i++)
            {
                // ----Overrange
                if (OvrStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = OvrStaDateTime[i];
                    item.EndDate = OvrEndDateTime[i];

                    // Uses the same index-to-channel mapping as setOverUnderVM, so a flushed
                    // interval reaches the list it would have reached if its run had ended
                    // normally.
                    VibrationChannel wCh = (VibrationChannel)(1 << i);
                    mInfo.OverDataVibrationList(wCh).AddItem(item);
                }

                // ----Under
                if (UndStaDateTime[i] != DateTime.MinValue)
                {
                    SupDataItem item = new SupDataItem();
                    item.StartDate = UndStaDateTime[i];
                    item.EndDate = UndEndDateTime[i];

                    VibrationChannel wCh = (VibrationChannel)(1 << i);
                    mInfo.UnderDataVibrationList(wCh).AddItem(item);
                }
            }
        }
    }
}
