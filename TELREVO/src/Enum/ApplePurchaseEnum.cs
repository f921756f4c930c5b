/*
 * Casting a member to int gives its price, so (int)Price108 is 108.
 */
namespace TELREVO.Enum
{
    /// <summary>
    /// 苹果内购价格（值即价格）
    /// </summary>
    public enum ApplePurchaseEnum
    {
        Price6 = 6,
        Price12 = 12,
        Price50 = 50,
        Price108 = 108,
        Price328 = 328
    }
}
