/*
 * Numbers the payment channels from 1, so a default 0 matches neither channel.
 */
namespace TELREVO.Enum
{
    public enum PayEnum
    {
        WeChatPay = 1,
        AliPay = 2
    }
}
