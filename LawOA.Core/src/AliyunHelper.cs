/*
 * Sends one SMS through the Aliyun Dysmsapi service. Credentials and the signature come from a
 * ConfigModel, and the caller supplies the template code and its JSON variables. Nothing is
 * returned, and the reminder code calls it once per recipient.
 */
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;

namespace LawOA.Core
{
    /// <summary>
    /// 阿里云类
    /// </summary>
    public class AliyunHelper
    {
        //产品名称:云通信短信API产品,开发者无需替换
        const string product = "Dysmsapi";
        //产品域名,开发者无需替换
        const string domain = "dysmsapi.aliyuncs.com";

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="phonenum">手机号</param>
        /// <param name="smscode">短信模板编号</param>
        public static void SendSms(string phonenum, string smscode, string param, ConfigModel config)
        {
            // Any empty phone number, template code or parameter string returns at once, without
            // building a request.
            if (phonenum == "" || smscode == "" || param == "")
            {
                return;
            }
            // A missing config, or an empty key id, secret or signature, also skips sending
            // without any error.
            if (config == null || string.IsNullOrEmpty(config.AliyunAccessKeyId) || string.IsNullOrEmpty(config.AliyunAccessKeySecret) || string.IsNullOrEmpty(config.SMSSignature))
            {
                return;
            }
            // Any exception raised while building or sending the request is caught and dropped, so
            // callers get no sign of success or failure.
            try
            {
                IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou", config.AliyunAccessKeyId, config.AliyunAccessKeySecret);
                // The product endpoint is registered for the same cn-hangzhou region the profile
                // uses, before the client is created.
                DefaultProfile.AddEndpoint("cn-hangzhou", "cn-hangzhou", product, domain);
                IAcsClient acsClient = new DefaultAcsClient(profile);
                SendSmsRequest request = new SendSmsRequest();
                request.PhoneNumbers = phonenum;
                //必填:短信签名-可在短信控制台中找到
                request.SignName = config.SMSSignature;
                //必填:短信模板-可在短信控制台中找到
                request.TemplateCode = smscode;
                //可选:模板中的变量替换JSON串,如模板内容为"亲爱的${name},您的验证码为${code}"时,此处的值为
                request.TemplateParam = param;

                //hint 此处可能会抛出异常，注意catch
                acsClient.GetAcsResponse(request);
            }
            catch
            {

            }
        }

    }
}
