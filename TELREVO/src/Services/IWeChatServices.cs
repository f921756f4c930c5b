using System;
using TELREVO.Model;

namespace TELREVO.Services
{
    /// <summary>
    /// 微信分享的场景
    /// </summary>
    public enum WXScene
    {
        /// <summary>
        /// 聊天
        /// </summary>
        Session = 0,
        /// <summary>
        /// 朋友圈
        /// </summary>
        Timeline = 1,
        /// <summary>
        /// 收藏
        /// </summary>
        Favorite = 2
    }

    /// <summary>
    /// 微信登录、支付、分享
    /// </summary>
    public interface IWeChatServices
    {
        void Pay(WeChatPayResultModel model, Action<BaseResultModel> callback);

        /// <summary>
        /// 用服务器下单得到的预支付 Id 支付
        /// </summary>
        void PayTwo(string prepayId, Action<BaseResultModel> callback);

        /// <summary>
        /// 成功时 Code 为 1，Data 为授权 code
        /// </summary>
        void Login(Action<BaseResultModel> callback);

        void ShareToWeChatLinkContent(WXScene scene, LinkContent content, Action<BaseResultModel> callback);
    }
}
