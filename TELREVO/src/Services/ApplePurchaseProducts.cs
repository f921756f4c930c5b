/*
 * Holds the App Store product identifiers for the app's in-app purchase items as compile-time
 * string constants, one per item, differing only in their numeric suffix.
 */
namespace TELREVO.Services
{
    /// <summary>
    /// Apple内购商品
    /// </summary>
    public class ApplePurchaseProducts
    {
        public const string ProductID6 = "com.telrevo.app.6";
        public const string ProductID12 = "com.telrevo.app.12";
        public const string ProductID50 = "com.telrevo.app.50";
        public const string ProductID108 = "com.telrevo.app.108";
        public const string ProductID328 = "com.telrevo.app.328";
    }
}
