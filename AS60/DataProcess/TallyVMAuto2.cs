namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-53系 Leqデータ）
    /// A VM-53 Leq store holds Leq, Lmax, Lmin and LN1 to LN5 per recorded axis under the same
    /// channel kinds as VX-55RT data, so the VX-55RT Leq tally does the work once the report
    /// kinds are listed per axis.
    /// </summary>
    public class TallyVMAuto2 : TallyVX55RTAuto2
    {
        /// <summary>
        /// 初期化：帳票項目を軸ごとに展開してから統計データを生成します。
        /// </summary>
        public override void Init()
        {
            _ItemReportDisplay = TallyVMAuto1.ChannelReportDisplay(_ItemReportDisplay, TallyVMAuto1.ChannelKinds(_Information, _VibrationChannel));
            base.Init();
        }
    }
}
