/*
 * Checks the payment rules that need neither phone nor server: the Alipay order string, the
 * fen-to-yuan conversion, SignTool's MD5 signature, the signed WeChat pay model and the XML form
 * XmlUtility writes and reads. Each test builds a model directly and compares its output either
 * with a literal or with a value computed independently.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Framework.Utils;
using TELREVO.Model;
using Xunit;

namespace TELREVO.Tests
{
    public class PayRulesTests
    {
        [Fact]
        public void AlipayOrderStringQuotesSetFieldsInOrderAndSkipsNull()
        {
            var order = new Order { partner = "P", sellerID = "S", outTradeNO = "N1", subject = "星橙", totalFee = "0.01", inputCharset = "utf-8" };
            order.outContext = new Dictionary<string, string> { { "extra", "x" } };

            // Set fields come out in a fixed order, each value in double quotes and joined by '&',
            // with the outContext pairs appended last. Fields left null, such as body, do not
            // appear.
            Assert.Equal("partner=\"P\"&seller_id=\"S\"&out_trade_no=\"N1\"&subject=\"星橙\"&total_fee=\"0.01\"&_input_charset=\"utf-8\"&extra=\"x\"",
                order.description());
        }

        [Fact]
        public void AlipayModelTurnsFenIntoYuan()
        {
            var order = new PayModel { outTradeNO = "T1", subject = "s", body = "b", totalFee = "57" }.ToAlipayModel();

            // totalFee in PayModel is taken as fen, so 57 becomes 0.57 in the Alipay order.
            Assert.Equal("0.57", order.totalFee);
            Assert.Contains("&out_trade_no=\"T1\"&subject=\"s\"&body=\"b\"&total_fee=\"0.57\"", order.description());
            // The partner comes from Config.AlipayConfig.PartnerID, not from the PayModel.
            Assert.Equal(Config.AlipayConfig.PartnerID, order.partner);
        }

        [Fact]
        public void SignJoinsNonEmptyValuesInKeyOrderThenMd5UpperHex()
        {
            // c with an empty string and d with null must be dropped, and the sorted dictionary
            // puts a before b, so the signed text is a=1&b=2&key=K.
            var param = new SortedDictionary<string, object> { { "b", 2 }, { "a", "1" }, { "c", "" }, { "d", null } };

            string expected;
            // Convert.ToHexString yields uppercase hex, which the signature must match exactly.
            using (var md5 = MD5.Create())
                expected = System.Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes("a=1&b=2&key=K")));
            Assert.Equal(expected, SignTool.Sign(param, "K"));
        }

        [Fact]
        public void WeChatModelIsSignedOverEveryFieldItSends()
        {
            var model = new PayModel { attach = "附加", body = "b", outTradeNO = "n", notifyURL = "http://n/", totalFee = "1" }.ToWeChatModel();

            Assert.Equal("APP", model.trade_type);
            // The sign must be SignTool over the model's own dictionary with that key, and attach
            // must be in that dictionary, so the signature covers every field sent.
            Assert.Equal(SignTool.Sign(model.ToDictionary(), "YOUR_WECHAT_PAY_KEY"), model.sign);
            Assert.True(model.ToDictionary().ContainsKey("attach"));
        }

        [Fact]
        public void XmlHasNoDeclarationNorNamespacesAndRoundTrips()
        {
            var pay = new WeChatPayModel { appid = "A", total_fee = "1" };
            // With both flags true, the output has no declaration and no namespaces, and unset
            // fields are not written.
            Assert.Equal("<xml><appid>A</appid><total_fee>1</total_fee></xml>", XmlUtility.ToXml(pay, true, true));

            var result = new WeChatPayResultModel { return_code = "SUCCESS", return_msg = "OK", result_code = "SUCCESS", prepay_id = "wx1" };
            // Reading back the written XML restores every field that was set, while appid, never
            // set, stays null.
            var back = XmlUtility.ToEntity<WeChatPayResultModel>(XmlUtility.ToXml(result, true, true));
            Assert.Equal(("SUCCESS", "OK", "SUCCESS", "wx1"), (back.return_code, back.return_msg, back.result_code, back.prepay_id));
            Assert.Null(back.appid);
        }
    }
}
