// Stand-in for Aliyun's SMS SDK (Aliyun.Acs.Core and Aliyun.Acs.Dysmsapi), which no registry here
// serves. It sends nothing: each request is appended as one tab-separated line (time, phone,
// signature, template, parameters) to App_Data/sms_outbox.txt of the running site.
using System;
using System.IO;
using System.Web.Hosting;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;

// AliyunHelper names these two namespaces without using anything in them; a namespace exists only
// through a type.
namespace Aliyun.Acs.Core.Exceptions
{
    internal class NamespaceMarker { }
}

namespace Aliyun.Acs.Core.Http
{
    internal class NamespaceMarker { }
}

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
    }

    public class DefaultProfile : IClientProfile
    {
        public static IClientProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile();
        }

        public static void AddEndpoint(string endpointName, string regionId, string product, string domain)
        {
        }
    }
}

namespace Aliyun.Acs.Core
{
    public interface IAcsClient
    {
        SendSmsResponse GetAcsResponse(SendSmsRequest request);
    }

    public class DefaultAcsClient : IAcsClient
    {
        static readonly object outboxLock = new object();

        public DefaultAcsClient(IClientProfile profile)
        {
        }

        public SendSmsResponse GetAcsResponse(SendSmsRequest request)
        {
            string line = string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), request.PhoneNumbers,
                request.SignName, request.TemplateCode, request.TemplateParam);
            string path = HostingEnvironment.MapPath("~/App_Data/sms_outbox.txt");
            lock (outboxLock)
            {
                File.AppendAllText(path, line + Environment.NewLine);
            }
            return new SendSmsResponse();
        }
    }
}

namespace Aliyun.Acs.Dysmsapi.Model.V20170525
{
    public class SendSmsRequest
    {
        public string PhoneNumbers { get; set; }
        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParam { get; set; }
    }

    public class SendSmsResponse
    {
    }
}
