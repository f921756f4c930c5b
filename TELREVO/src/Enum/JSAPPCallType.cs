/*
 * Numbers the kinds of calls a web page makes into the app; the values start at 1, so a default 0
 * matches no member.
 */
namespace TELREVO.Enum
{
    /// <summary>
    /// 网页调用 APP 的类型
    /// </summary>
    public enum JSAPPCallType
    {
        Share = 1,
        WeChatLogin = 2,
        Camera = 3,
        ClearCache = 4,
        BothPay = 5,
        APPInfo = 6,
        MaskShow = 7,
        MaskHidden = 8,
        Record = 9,
        ApplePurchase = 10,
        UpLoadRecord = 11
    }
}
