using Drameza.ELVERIX.AS60.CLCalculation;

namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// 振動集計クラスです。
	/// </summary>
	public class TallyVX57RTAuto2 : TallyVX55RTAuto2
	{
	}
}
