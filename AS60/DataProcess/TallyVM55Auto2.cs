namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-55 Leqデータ）
    /// A VM-55 Leq store holds Leq, Lmax, Lmin and LN1 to LN5 for each recorded axis, as Lv and
    /// as Lva, so the VX-55RT Leq tally does the work once the report kinds are listed per channel
    /// kind.
    /// </summary>
    public class TallyVM55Auto2 : TallyVX55RTAuto2
    {
        /// <summary>
        /// 初期化：帳票項目を軸ごとに展開してから統計データを生成します。
        /// </summary>
        public override void Init()
        {
            _ItemReportDisplay = TallyVMAuto1.ChannelReportDisplay(_ItemReportDisplay, TallyVM55Auto1.ChannelKinds(_Information, AppType));
            base.Init();
        }
    }
}
