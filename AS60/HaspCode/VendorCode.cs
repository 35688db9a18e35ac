/*
 * Returns one fixed vendor code string through a read-only static property.
 */
namespace HaspCode
{
    public class VendorCode
    {
        private const string vendorCodeString = "YOUR_HASP_VENDOR_CODE";

        public static string Code
        {
            get { return vendorCodeString; }
        }
    }
}
