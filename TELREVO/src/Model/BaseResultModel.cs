/*
 * Static factories build string-payload result envelopes: Success defaults to code 1 with data
 * "SUCCESS", Failed defaults to code 0 with data "Failed", and each default can be overridden per
 * call. LoginResultModel and PayResultModel add no members and only give those results their own
 * types.
 */
using Framework.Utils;

namespace TELREVO.Model
{
    public class BaseResultModel : BaseModel<string>
    {
        public static BaseResultModel Success(string msg = "成功", string data = "SUCCESS",int code = 1)
        {
            return new BaseResultModel()
            {
                Code=code,
                Message = msg,
                Data = data,
            };
        }

        public static BaseResultModel Failed(string msg = "失败", string data = "Failed",int code=0)
        {
            return new BaseResultModel()
            {
                Code= code,
                Message = msg,
                Data = data,
            };
        }
    }
    public class LoginResultModel : BaseModel<string>
    {
    }
    public class PayResultModel : BaseModel<string>
    {
    }
}
