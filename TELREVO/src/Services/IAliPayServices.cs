/*
 * Declares two ways to start an Alipay payment, from an Order object or from a ready order string;
 * each reports its result through a callback.
 */
using System;
using TELREVO.Model;

namespace TELREVO.Services
{
    /// <summary>
    /// 支付宝支付
    /// </summary>
    public interface IAliPayServices
    {
        void Pay(Order order, Action<BaseResultModel> callback);

        /// <summary>
        /// 用服务器签好的订单字符串支付
        /// </summary>
        void Pay(string orderString, Action<BaseResultModel> callback);
    }
}
