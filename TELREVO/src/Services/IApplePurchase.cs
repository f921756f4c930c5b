using System;
using TELREVO.Model;

namespace TELREVO.Services
{
    /// <summary>
    /// 苹果内购：Code 1 新订单已支付，0 失败，100 旧订单已支付；Data 为订单号
    /// </summary>
    public interface IApplePurchase
    {
        void Pay(string productId, string orderId, Action<BaseResultModel> callback);
    }
}
