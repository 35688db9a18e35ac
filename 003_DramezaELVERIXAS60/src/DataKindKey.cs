namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// DataKindからDataUnitsへ変換するためのkeyとなる構造体
    /// </summary>
    public struct DataKindKey
    {
        /// <summary>
        /// データ種別
        /// </summary>
        public DataKind _kind;

        /// <summary>
        /// 付加データ種別
        /// </summary>
        public DataAdditionKind _addition;

        /// <summary>
        /// 与えられたデータ種別と付加データ種別からKeyを生成
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="addition">付加データ種別</param>
        /// <returns></returns>
        public static DataKindKey MakeKey(DataKind kind, DataAdditionKind addition)
        {
            // Both fields are set so the struct is fully assigned. DataKindMatch compares keys
            // built here by both fields.
            DataKindKey ret;
            ret._kind = kind;
            ret._addition = addition;

            return ret;
        }

    }
}
