using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-55 Lpデータ）
    /// A VM-55 level store holds Lv, Leq, Lmax and Lmin for each recorded axis, as Lv and as Lva,
    /// the same overall items a VX-55RT store holds, so the VX-55RT level tally does the work once
    /// the report kinds are listed per channel kind.
    /// </summary>
    public class TallyVM55Auto1 : TallyVX55RTAuto1
    {
        /// <summary>
        /// 有効な軸の計測種別
        /// The six channel kinds of Common.IndexToVM55ChDak whose axis the store recorded, the
        /// pairs the daily slots are built with.
        /// </summary>
        internal static List<DataAdditionKind> ChannelKinds(AS60ConversionInformation info, ApplicationType appType)
        {
            List<DataAdditionKind> kinds = new List<DataAdditionKind>();
            for (int i = 0; i < 6; i++)
            {
                VibrationChannel channel;
                DataAdditionKind kind;
                if (Common.IndexToVM55ChDak(i, appType, out channel, out kind) && info.IsVM55ChannelValid(channel))
                {
                    kinds.Add(kind);
                }
            }
            return kinds;
        }

        /// <summary>
        /// 統計量の初期化
        /// </summary>
        public override void Init()
        {
            _ItemReportDisplay = TallyVMAuto1.ChannelReportDisplay(_ItemReportDisplay, ChannelKinds(_Information, AppType));
            base.Init();
        }
    }
}
