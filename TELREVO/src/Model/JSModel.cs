/*
 * Data contracts passed between page script and the native app. JSModel tags each message with a
 * JSAPPCallType, and JSDefaultModel<T> and its subclasses attach a typed payload for camera, share
 * or payment requests. JSCallbackBase<T> carries the code, message and data sent back, and its
 * Success and Failed set the same codes as BaseResultModel. The other classes are plain carriers
 * for uploads, update checks, API results and WeChat user data. JSWAPayModel also signs its
 * payment fields together with a timestamp and version fixed when the object is constructed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Framework.Utils;
using TELREVO.Config;
using TELREVO.Enum;
using Newtonsoft.Json;
namespace TELREVO.Model
{
    /// <summary>
    /// 打开相册模型
    /// </summary>
    public class JSModel
    {
        /// <summary>
        /// js调用的类型
        /// </summary>
        /// <value>The type of the js call.</value>
        public JSAPPCallType JSCallType;
    }
    /// <summary>
    /// Subclasses only close T, so a payload deserializes straight into a concrete type without
    /// extra members.
    /// </summary>
    public class JSDefaultModel<T> : JSModel
    {
        public T Data;
    }
    /// <summary>
    /// 相机模型
    /// </summary>
    public class JSImageModel : JSModel
    {
        public CameraImageModel Data;

    }
    public class CameraImageModel
    {
        public string Url;
        /// <summary>
        /// 上传图片类型
        /// </summary>
        public string Type { get; set; }
        public int IsCut;
        public int MaxSelect;
    }
    /// <summary>
    /// 遮罩模型
    /// </summary>
    /// <returns></returns>
    public class MaskTopModel
    {
        public int Type { get; set; }
    }
    /// <summary>
    /// 放大图片模型
    /// </summary>
    public class EnlargeImage
    {
        public string Url { get; set; }
    }
    public class JSShareModel: JSDefaultModel<ShareDetailModel>
    {
        
    }
    public class ShareDetailModel
    {
        public string title { get; set; }
        public string description { get; set; }
        public string img { get; set; }
        public string webPageUrl { get; set; }
        public TELREVO.Services.WXScene type { get; set; }
    }
    public class JSBothPayModel: JSDefaultModel<JSWAPayModel>
    {
      
    }
    /// <summary>
    /// JS返回前端模型
    /// </summary>
    public class JSCallbackBase<T>
    {
        public TELREVO.Enum.JSAPPCallType JSCallType { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
     
        /// <summary>
        /// Sets code 1 and message "SUCCESS" and leaves Data as it was, so the payload has to be
        /// assigned separately.
        /// </summary>
        public void Success()
        {
            Code = 1;
            Message = "SUCCESS";
        }
      
        /// <summary>
        /// Sets code 0 and message "Failed" without clearing Data, so any payload assigned earlier
        /// still goes back to the page.
        /// </summary>
        public void Failed()
        {
            Code = 0;
            Message = "Failed";
        }
    }
    public class JSCallBackModel : JSCallbackBase<string>
    {
    
    }
    public class PayBackModel
    {
        public string OrderId { get; set; }
    }
    public class JSWeChatLoginCallBackModel : JSCallbackBase<WXUserInfoModel>
    {
      
    }
    public class JSImageCallBackModel : JSCallbackBase<ImageBackModel>
    {

    }
    public class ImageBackModel
    {
        public string Base64 { get; set; }
        public string Url { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
    }
    /// <summary>
    /// 上传录音
    /// </summary>
    public class UpLoadRecordModel
    {
        /// <summary>
        /// 时长
        /// </summary>
        public int Second { get; set; }
        /// <summary>
        /// 字节
        /// </summary>
        public byte[] Bytes { get; set; }
        /// <summary>
        /// 父Id,评论的Id
        /// </summary>
        /// <value>The parent identifier.</value>
        public string ParentId { get; set; }
        /// <summary>
        /// 回复用户
        /// </summary>
        /// <value>The reply user.</value>
        public string ReplyUser { get; set; }
    }

    public class UpLoadImageResultModel
    {
        /// <summary>
        /// Defaults to true, so a new instance reports success until a caller sets it to false.
        /// </summary>
        public bool IsSuccess { get; set; } = true;
        public string Message { get; set; }
        public string Data { get; set; }
    }

    /// <summary>
    /// app更新模型
    /// </summary>
    public class APPUpdateModel
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// ios下载地址
        /// </summary>
        public string IosDownUrl { get; set; }
        /// <summary>
        /// Android 下载地址
        /// </summary>
        public string AndroidDownUrl { get; set; }
        /// <summary>
        /// 强制更新
        /// </summary>
        public bool ForceUpdate { get; set; }
    }

    public class APIResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
    public class APIResultImage
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public List<ImageBackModel> Data { get; set; }
    }
    /// <summary>
    /// Has no access modifier, so this class is internal and usable only inside its own assembly.
    /// </summary>
    class AppInterfaceResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string Sign { get; set; }
        public string TimeStamp { get; set; }
        public string Version { get; set; }
        public object Data { get; set; }
    }
    /// <summary>
    /// 更新订单状态模型
    /// </summary>
    public class UpdateOrderStatusModel
    {
        public string OrderId { get; set; }
        public int Status { get; set; }
    }
    /// <summary>
    /// WA 支付模型
    /// </summary>
    /// <returns></returns>
    public class JSWAPayModel
    {
        /// <summary>
        /// PayId, Type, PayLogsType and OrderId are inputs to Sign, so changing any of them changes
        /// the next signature read.
        /// </summary>
        public string PayId;
        public PayEnum Type;
        public int PayLogsType;
        public string OrderId;

        /// <summary>
        /// Recomputed on every read from the current field values, never cached, so it always
        /// reflects the latest PayId, Type, OrderId, PayLogsType, TimeStamp and Version.
        /// </summary>
        public string Sign
        {
            get
            {
                // A SortedDictionary keeps the six entries ordered by key, so SignTool gets the
                // same input order whatever order they are added in.
                SortedDictionary<string, object> param = new SortedDictionary<string, object>();
                param.Add("TimeStamp", TimeStamp);
                param.Add("Version", Version);

                param.Add("PayId", PayId);
                // The enum is signed as its integer value, not its name, so renumbering PayEnum
                // changes every signature.
                param.Add("Type", (int)Type);
                param.Add("OrderId", OrderId);
                param.Add("PayLogsType", PayLogsType);

                return Framework.Utils.SignTool.Sign(param, "YOUR_SIGN_TOKEN");
            }
        }

        /// <summary>
        /// Taken from DateTime.Now when the object is created, not when Sign is read, so a
        /// long-lived instance keeps signing the same timestamp unless this is reassigned.
        /// </summary>
        public string TimeStamp { get; set; } = GuidTool.TimeStamp(DateTime.Now);

        public string Version { get; set; } = DefaultConfig.CurrentVersion;
    }
    /// <summary>
    ///微信登录回调
    /// </summary>
    public class WXUserInfoModel
    {
        /// <summary>
        /// Field names mirror the keys of WeChat's user-info response, which lets Newtonsoft.Json
        /// fill them without attributes.
        /// </summary>
        public string openid;
        public string nickname;
        public int sex;
        public string language;
        public string city;
        public string province;
        public string country;
        public string headimgurl;
        public List<Object> privilege;
        public string unionid;
    }
}
