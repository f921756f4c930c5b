/*
 * Builds the Alipay order string: description() appends each non-null field as key="value", joins
 * the pairs with '&' in a fixed order and then adds every entry of outContext the same way.
 */
using System.Collections.Generic;

namespace TELREVO.Model
{
    /// <summary>
    /// 支付宝订单
    /// </summary>
    public class Order
    {
        public string partner;
        public string sellerID;
        public string outTradeNO;
        public string totalFee;
        public string subject;
        public string body;
        public string service;
        public string inputCharset;
        public string notifyURL;
        public string paymentType;
        public string goodsType;
        public string rnCheck;
        public string appID;
        public string appenv;

        public string extend_params { get; set; }
        public string itBPay;
        public string showURL;
        public Dictionary<string,string> outContext;

        public string description()
        {
            // Only null fields are skipped. An empty string still yields a pair such as &body="",
            // and values go in as they are inside the quotes, with no escaping.
            string description = "";
         
            // partner is the only pair written without a leading '&', so it opens the string. With
            // partner="p" and outTradeNO="o" the result is partner="p"&out_trade_no="o".
            if (partner != null)
                description += "partner=\"" + partner + "\"";
            if (sellerID != null)
                description += "&seller_id=\"" + sellerID + "\"";
            if (outTradeNO != null)
                description += "&out_trade_no=\"" + outTradeNO + "\"";
            if (subject != null)
                description += "&subject=\"" + subject + "\"";
            if (body != null)
                description += "&body=\"" + body + "\"";
            if (totalFee != null)
                description += "&total_fee=\"" + totalFee + "\"";
            if (notifyURL != null)
                description += "&notify_url=\"" + notifyURL + "\"";
            if (service != null)
                description += "&service=\"" + service + "\"";
            if (paymentType != null)
                description += "&payment_type=\"" + paymentType + "\"";
            if (inputCharset != null)
                description += "&_input_charset=\"" + inputCharset + "\"";
            if (itBPay != null)
                description += "&it_b_pay=\"" + itBPay + "\"";
            if (showURL != null)
                description += "&show_url=\"" + showURL + "\"";
            if (appID != null)
                description += "&app_id=\"" + appID + "\"";
            if (extend_params != null)
            {
                description += "&extend_params=\"" + extend_params + "\"";

            }
            if (outContext!=null)
            {
                // Extra pairs come after all fixed ones, in the dictionary's enumeration order,
                // and use the dictionary keys unchanged as parameter names.
                foreach ( var key in outContext.Keys)
                {
                    description += "&" + key + "=\"" +outContext[key]+ "\"";
                }
            }

            return description;
        }
    }
}
