namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-57 Lpデータ）
    /// A VM-57 store has the VM-55 layout, so it tallies exactly as VM-55.
    /// </summary>
    public class TallyVM57Auto1 : TallyVM55Auto1
    {
    }
}
