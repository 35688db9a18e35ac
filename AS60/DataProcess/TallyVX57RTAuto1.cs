
/*
 * Reuses all of TallyVX55RTAuto1's accumulation and result logic unchanged under a second type
 * name.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{

	public class TallyVX57RTAuto1 : TallyVX55RTAuto1
	{
	}
}
