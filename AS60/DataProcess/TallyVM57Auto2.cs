namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// 振動集計クラス（VM-57 Leqデータ）
    /// A VM-57 store has the VM-55 layout, so it tallies exactly as VM-55.
    /// </summary>
    public class TallyVM57Auto2 : TallyVM55Auto2
    {
    }
}
