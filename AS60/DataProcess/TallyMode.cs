namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 集計モード.
    /// 日報、PERIOD集計
    /// </summary>
    public enum TallyMode
    {
        /// <summary>
        /// 日報集計
        /// </summary>
        Daily,
        /// <summary>
        /// PERIOD集計
        /// </summary>
        Period,
        /// <summary>
        /// ゾーン時間指定
        /// </summary>
        TimeZone,
        /// <summary>
        /// ゾーン時間指定(日検)
        /// </summary>
        Arbitraril
    }
}
