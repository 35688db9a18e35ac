/*
 * Names three calculation methods as enum values Calc, Average and TimeZone.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 現在計算方式
    /// </summary>
    public enum TallyType
    {
        Calc,
        Average,
        TimeZone
    }
}
