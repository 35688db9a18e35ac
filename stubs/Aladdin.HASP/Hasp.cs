// Stand-in for the Aladdin HASP licence-key library (no registry serves it).
// There is no key here: every login is refused, so the suite runs in its own demo mode.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        HaspNotFound = 7,
    }

    public struct HaspFeature
    {
        public int Feature;

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature { Feature = feature };
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.StatusOk;
        }
    }
}
