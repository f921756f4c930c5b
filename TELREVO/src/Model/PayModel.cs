/*
 * PayModel holds one order's merchant data and converts it into either an Alipay Order or a signed
 * WeChatPayModel. WeChatPayModel serializes under an <xml> root: ToDictionary supplies the fields
 * to sign, and ToXML renders a dictionary as a request body. WeChatPayResultModel maps the
 * unified-order reply, and PayReturnModel carries a prepay id, total fee or Alipay string back to
 * the caller. totalFee is in fen: it is passed unchanged to WeChat and divided by 100 for Alipay.
 */
using Framework.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TELREVO.Config;
using TELREVO.Enum;
using Newtonsoft.Json;
namespace TELREVO.Model
{
    /// <summary>
    /// 微信支付模型
    /// </summary>
    public class PayModel
    {
        public string attach { get; set; }
        public string outTradeNO { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
        public string notifyURL { get; set; }
        public string totalFee { get; set; }
        /// <summary>
        /// Merchant identity, notify URL and service all come from AlipayConfig, so this model's
        /// own notifyURL and attach are not used here. The charset is "utf-8", it_b_pay is "30m"
        /// and payment_type is "1".
        /// </summary>
        public Order ToAlipayModel()
        {
            var order = new Order();
            order.partner = AlipayConfig.PartnerID;
            order.sellerID = AlipayConfig.SellerAccount;
            order.outTradeNO = outTradeNO;
            order.subject = subject;
            order.body = body;
            // Converts fen to yuan. "1990" becomes 1990 * 0.01 = 19.9 and formats as "19.9", while
            // "100" gives "1", because "0.##" drops trailing zeros and rounds to two decimals.
            order.totalFee = (totalFee.ToInt() * 0.01).ToString("0.##");
            order.notifyURL = AlipayConfig.NotifyURL;
            order.service = AlipayConfig.Service;
            order.inputCharset = "utf-8";
            order.itBPay = "30m";
            order.paymentType = "1";
            return order;
        }
        /// <summary>
        /// 生成微信支付模型
        /// </summary>
        /// <returns></returns>
        public WeChatPayModel ToWeChatModel()
        {
            // total_fee keeps totalFee unchanged in fen, and nonce_str takes outTradeNO.
            // out_trade_no gets a fresh value from GuidTool on every call, so two calls on the
            // same model yield different orders and signatures.
            var weChatPayModel = new WeChatPayModel();
            weChatPayModel.appid = "YOUR_WECHAT_APP_ID";
            weChatPayModel.body = body;
            weChatPayModel.nonce_str = outTradeNO;
            weChatPayModel.mch_id = "YOUR_WECHAT_MCH_ID";
            weChatPayModel.notify_url = notifyURL;
            weChatPayModel.spbill_create_ip = "203.0.113.12";
            weChatPayModel.trade_type = "APP";
            weChatPayModel.total_fee = totalFee;
            weChatPayModel.out_trade_no = GuidTool.GuidTo16String();
            weChatPayModel.attach = attach;
            // The signature is computed last because ToDictionary reads the current field values,
            // and the signature must cover every field set above.
            weChatPayModel.sign = SignTool.Sign(weChatPayModel.ToDictionary(), "YOUR_WECHAT_PAY_KEY");
            return weChatPayModel;
        }
    }
    /// <summary>
    /// 微信支付模型
    /// </summary>
    [XmlRoot(ElementName = "xml")]
    public class WeChatPayModel
    {
        /// <summary>
        /// appid
        /// </summary>
        [XmlElement(ElementName = "appid")]
        public string appid { get; set; }
        /// <summary>
        /// 附加数据
        /// </summary>
        [XmlElement(ElementName = "attach")]
        public string attach { get; set; }
        /// <summary>
        /// 商家数据包
        /// </summary>
        [XmlElement(ElementName = "body")]
        public string body { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        [XmlElement(ElementName = "mch_id")]
        public string mch_id { get; set; }
        /// <summary>
        /// 随机字符串，不长于32 位
        /// </summary>
        [XmlElement(ElementName = "nonce_str")]
        public string nonce_str { get; set; }
        /// <summary>
        /// 接收微信支付异步通知回调地址
        /// </summary>
        [XmlElement(ElementName = "notify_url")]
        public string notify_url { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement(ElementName = "out_trade_no")]
        public string out_trade_no { get; set; }
        /// <summary>
        /// 订单生成的机器 IP
        /// </summary>
        [XmlElement(ElementName = "spbill_create_ip")]
        public string spbill_create_ip { get; set; }
        /// <summary>
        /// 订单总金额，单位为分
        /// </summary>
        [XmlElement(ElementName = "total_fee")]
        public string total_fee { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        [XmlElement(ElementName = "trade_type")]
        public string trade_type { get; set; }
        /// <summary>
        /// key 加签
        /// </summary>
        [XmlElement(ElementName = "sign")]
        public string sign { get; set; }
        /// <summary>
        /// 子商户appid
        /// </summary>
        [XmlElement(ElementName = "sub_appid")]
        public string sub_appid { get; set; }
        /// <summary>
        /// 子商户号
        /// </summary>
        [XmlElement(ElementName = "sub_mch_id")]
        public string sub_mch_id { get; set; }

        /// <summary>
        /// 将此类转换为SortedDictionary
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<string, object> ToDictionary()
        {
            // Adds only fields that are neither null nor empty and never adds sign, so the
            // signature covers exactly the populated request fields. With only appid and body set,
            // the result holds just those two keys, sorted.
            SortedDictionary<string, object> sortedDictionary = new SortedDictionary<string, object>();
            if (!string.IsNullOrEmpty(appid))
                sortedDictionary.Add("appid", appid);
            if (!string.IsNullOrEmpty(attach))
                sortedDictionary.Add("attach", attach);
            if (!string.IsNullOrEmpty(body))
                sortedDictionary.Add("body", body);
            if (!string.IsNullOrEmpty(mch_id))
                sortedDictionary.Add("mch_id", mch_id);
            if (!string.IsNullOrEmpty(nonce_str))
                sortedDictionary.Add("nonce_str", nonce_str);
            if (!string.IsNullOrEmpty(notify_url))
                sortedDictionary.Add("notify_url", notify_url);
            if (!string.IsNullOrEmpty(out_trade_no))
                sortedDictionary.Add("out_trade_no", out_trade_no);
            if (!string.IsNullOrEmpty(spbill_create_ip))
                sortedDictionary.Add("spbill_create_ip", spbill_create_ip);
            if (!string.IsNullOrEmpty(total_fee))
                sortedDictionary.Add("total_fee", total_fee);
            if (!string.IsNullOrEmpty(trade_type))
                sortedDictionary.Add("trade_type", trade_type);

            // sub_appid and sub_mch_id are added only when set, and ToWeChatModel leaves both
            // unset.
            if (!string.IsNullOrEmpty(sub_appid))
                sortedDictionary.Add("sub_appid", sub_appid);
            if (!string.IsNullOrEmpty(sub_mch_id))
                sortedDictionary.Add("sub_mch_id", sub_mch_id);

            return sortedDictionary;
        }
        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public string ToXML(SortedDictionary<string, object> dic)
        {
            // Renders each non-null entry as <key>value</key> in the dictionary's key order and
            // skips nulls with a debug message. Values are escaped with SecurityElement.Escape but
            // keys are not, so {appid:"a", body:"x&y"} becomes
            // <xml><appid>a</appid><body>x&amp;y</body></xml>. sign appears only if the caller
            // adds it to the dictionary, because ToDictionary omits it.
            string result = "<xml>";
            foreach (var item in dic)
            {
                if (item.Value != null)
                {
                    result += "<" + item.Key + ">"
                        + System.Security.SecurityElement.Escape(item.Value.ToString()) + "</" + item.Key + ">";
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("有null的数据" + item.Key);
                    continue;
                }

            }
         
            // The closing tag is appended even when nothing was written, giving <xml></xml> for an
            // empty or all-null dictionary.
            return result += "</xml>";
        }
    }
    /// <summary>
    /// 微信支付返回模型
    /// </summary>
    [XmlRoot(ElementName = "xml")]
    public class WeChatPayResultModel
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [XmlElement(ElementName = "return_code")]
        public string return_code { get; set; }
        /// <summary>
        /// 返回消息
        /// </summary>
        [XmlElement(ElementName = "return_msg")]
        public string return_msg { get; set; }
        /// <summary>
        /// appid
        /// </summary>
        [XmlElement(ElementName = "appid")]
        public string appid { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        [XmlElement(ElementName = "mch_id")]
        public string mch_id { get; set; }
        /// <summary>
        /// 子商户Id
        /// </summary>
        [XmlElement(ElementName = "sub_mch_id")]
        public string sub_mch_id { get; set; }
        /// <summary>
        /// 不长于32
        /// </summary>
        [XmlElement(ElementName = "nonce_str")]
        public string nonce_str { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        [XmlElement(ElementName = "sign")]
        public string sign { get; set; }
        /// <summary>
        /// Business result, separate from the transport-level return_code. TestPay requires it to
        /// be "SUCCESS" together with return_msg "OK".
        /// </summary>
        [XmlElement(ElementName = "result_code")]
        public string result_code { get; set; }
        /// <summary>
        /// 预支付Id
        /// </summary>
        [XmlElement(ElementName = "prepay_id")]
        public string prepay_id { get; set; }
        /// <summary>
        /// 返回交易类型
        /// </summary>
        [XmlElement(ElementName = "trade_type")]
        public string trade_type { get; set; }
        /// <summary>
        /// 子商户appId
        /// </summary>
        [XmlElement(ElementName = "sub_appid")]
        public string sub_appid { get; set; }
    }

    /// <summary>
    /// 支付返回模型
    /// </summary>
    public class PayReturnModel
    {
        /// <summary>
        /// 微信支付返回
        /// </summary>
        public string Prepay_id { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public int TotalFee { get; set; }
        /// <summary>
        /// 支付宝字符串
        /// </summary>
        public string SendString { get; set; }


    }
}
