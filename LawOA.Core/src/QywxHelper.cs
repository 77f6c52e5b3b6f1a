/*
 * Wraps HTTP calls to the messaging service whose base address is read from the site configuration
 * on every request. Each public call builds a URL from that host, a path and, after GetToken, the
 * access token. Read-style calls go through GetJson (HttpGet, then GetObject). Create, update and
 * send serialize a model to JSON with the data-contract serializer, copy its UTF-8 bytes into a
 * memory stream and pass it to HttpPost. Every reply is parsed with Json.NET into a result class
 * whose errcode reports success as 0. The classes at the end are the request and reply shapes, and
 * their property names serve as the JSON field names.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;

namespace LawOA.Core
{
    public class QywxHelper
    {
        ///<summary>
        /// 企业微信API域名（ConfigModel.QywxApiHost）
        ///</summary>
        private static string ApiWorkHost { get { return ConfigHelper.Instance().QywxApiHost; } }

        /// <summary>
        /// A reply with errcode 0 carries the access_token that every other call in this class
        /// needs; callers check errcode before using the token.
        /// </summary>
        public static WxAccessTokenResult GetToken(string corpId, string corpSecret)
        {
            // The path is appended straight after the host, so the configured host must end with
            // "/". Only corpId and corpSecret are URL-encoded here.
            string url = string.Format("{0}cgi-bin/gettoken?corpid={1}&corpsecret={2}", ApiWorkHost, corpId.AsUrlData(), corpSecret.AsUrlData());

            return GetJson<WxAccessTokenResult>(url);
        }

        ///<summary>
        /// 成员创建
        /// 各个成员的具体内容可以参考：https://work.weixin.qq.com/api/doc#90000/90135/90195
        ///</summary>
        /// <param name="access_token">调用接口凭证</param>
        /// <param name="info">各个成员的具体内容</param>
        /// <param name="timeOut">代理请求超时时间(毫秒)</param>
        /// <returns></returns>
        public static WorkJsonResult CreateMember(string access_token, QywxMemberModel info, int timeOut = 10000)
        {
            // The token is placed in the query string as given, without encoding.
            var url = string.Format("{0}cgi-bin/user/create?access_token={1}", ApiWorkHost, access_token);

            // The data-contract serializer writes each public property under its own name, so
            // enable is sent as 1 unless the caller changed it.
            var jsonString = SerializeHelper.JsonSerializer<QywxMemberModel>(info);  //序列化
            MemoryStream ms = new MemoryStream();
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(jsonString);
                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                // HttpPost rewinds and closes this stream after copying it into the request; the
                // Close in finally then runs on an already closed MemoryStream, which has no
                // further effect.
                var result = HttpPost(url, ms, null, null, timeOut, "text/xml");

                // The reply is parsed whatever errcode it holds; an HTTP error status raises a
                // WebException inside HttpPost instead, and it is not caught here.
                return GetObject<WorkJsonResult>(result);
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// 读取成员
        /// 各个成员的具体内容可以参考：https://work.weixin.qq.com/api/doc#90000/90135/90196
        /// </summary>
        /// <param name="access_token">调用接口凭证</param>
        /// <param name="userId">成员id</param>
        /// <returns></returns>
        public static GetQywxMemberResult GetMember(string access_token, string userId)
        {
            // Both the token and userId go into the query string unencoded.
            string url = string.Format("{0}cgi-bin/user/get?access_token={1}&userid={2}", ApiWorkHost, access_token, userId);

            // The member fields and errcode arrive together in one object; member fields are left
            // unset when the call fails.
            return GetJson<GetQywxMemberResult>(url);
        }

        ///<summary>
        /// 成员更新
        /// 各个成员的具体内容可以参考：https://work.weixin.qq.com/api/doc#90000/90135/90197
        ///</summary>
        /// <param name="access_token">调用接口凭证</param>
        /// <param name="info">各个成员的具体内容</param>
        /// <param name="timeOut">代理请求超时时间(毫秒)</param>
        /// <returns></returns>
        public static WorkJsonResult UpdateMember(string access_token, QywxMemberModel info, int timeOut = 10000)
        {
            // Same body shape as CreateMember; the enable value sent here is how a member is
            // switched on or off.
            var url = string.Format("{0}cgi-bin/user/update?access_token={1}", ApiWorkHost, access_token);

            var jsonString = SerializeHelper.JsonSerializer<QywxMemberModel>(info);  //序列化
            MemoryStream ms = new MemoryStream();
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(jsonString);
                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                var result = HttpPost(url, ms, null, null, timeOut, "text/xml");

                return GetObject<WorkJsonResult>(result);
            }
            finally
            {
                ms.Close();
            }
        }
        ///<summary>
        /// 成员删除
        /// 各个成员的具体内容可以参考：https://work.weixin.qq.com/api/doc#90000/90135/90198
        ///</summary>
        /// <param name="access_token">调用接口凭证</param>
        /// <param name="userId">成员id</param>
        /// <returns></returns>
        public static WorkJsonResult DeleteMember(string access_token, string userId)
        {
            // Deletion is a plain GET with the user id in the query string.
            var url = string.Format("{0}cgi-bin/user/delete?access_token={1}&userid={2}", ApiWorkHost, access_token, userId);

            return GetJson<WorkJsonResult>(url);
        }

        /// <summary>
        /// 发送文本卡片消息
        /// </summary>
        /// <param name="access_token"></param>
        /// <param name="info"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        public static QywxMsgResult SendTextCardMsg(string access_token, QywxTextCardMsgModel info, int timeOut = 10000)
        {
            var url = string.Format("{0}cgi-bin/message/send?access_token={1}", ApiWorkHost, access_token);

            // The card model is sent with msgtype "textcard" unless the caller changed it.
            var jsonString = SerializeHelper.JsonSerializer<QywxTextCardMsgModel>(info);  //序列化
            MemoryStream ms = new MemoryStream();
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(jsonString);
                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                var result = HttpPost(url, ms, null, null, timeOut, "text/xml");
                return GetObject<QywxMsgResult>(result);
            }
            finally
            {
                ms.Close();
            }
        }


        /// <summary>
        /// Fields missing from the reply keep their defaults, so a reply without errcode reads as
        /// errcode 0.
        /// </summary>
        private static T GetObject<T>(string jsonString)
        {
            return (T)JsonConvert.DeserializeObject(jsonString, typeof(T));
        }

        #region 几种常见的数据获取方式
        /// <summary>
        /// 直接通过http get到url获取字符串，并转为Json对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <returns></returns>
        private static T GetJson<T>(string url, Encoding encoding = null)
        {
            // The body is decoded as UTF-8 unless another encoding is passed.
            var result = HttpGet(url, encoding);

            return GetObject<T>(result);
        }

        /// <summary>
        /// http get 方式获取字符串
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string HttpGet(string url, Encoding encoding = null)
        {
            // DownloadString throws a WebException on a non-success status or a network failure,
            // and GetJson does not catch it.
            using (var client = new WebClient()
            {
                Encoding = encoding ?? Encoding.UTF8
            })
                return client.DownloadString(url);
        }

        /// <summary>
        /// http post获取字符串
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStream"></param>
        /// <param name="cookieContainer"></param>
        /// <param name="encoding"></param>
        /// <param name="timeOut"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        private static string HttpPost(string url, Stream postStream = null, CookieContainer cookieContainer = null, Encoding encoding = null, int timeOut = 10000, string contentType = "text/xml")
        {
            // A new container on each call means no cookies carry over from one request to the
            // next.
            if (cookieContainer == null) cookieContainer = new CookieContainer();
            // After this line postStream is never null, so only its length decides whether a body
            // is written.
            if (postStream == null) postStream = new MemoryStream();

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.ContentType = contentType;
            request.CookieContainer = cookieContainer;
            // The timeout is in milliseconds and bounds both GetRequestStream and GetResponse.
            request.Timeout = timeOut;//默认Timeout值为100秒(100000)，但IIS的默认超时值为2分钟。
            request.Method = "POST";
            #region 输入二进制流
            // An empty stream skips writing, so the POST goes out with no body.
            if (postStream != null && postStream.Length > 0)
            {
                postStream.Position = 0;
                //直接写入流
                Stream requestStream = request.GetRequestStream();

                // The body is copied in 1024-byte chunks; a 2500-byte body is written as 1024,
                // 1024 and 452 bytes.
                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = postStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                }
                requestStream.Close();
                // The caller's stream is closed here, so it cannot be reused after the call.
                postStream.Close();//关闭文件访问
            }
            #endregion
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            // The response's cookie list is rebuilt from the container, which holds only what this
            // request received.
            response.Cookies = cookieContainer.GetCookies(response.ResponseUri);
            // If no response stream is returned, an empty stream is read instead, giving an empty
            // string.
            using (Stream responseStream = response.GetResponseStream() ?? new MemoryStream())
                using (var reader = new StreamReader(responseStream, encoding ?? Encoding.GetEncoding("utf-8")))
                    return reader.ReadToEnd();
        }

        #endregion
    }

    /// <summary>
    /// json返回结果
    /// </summary>
    [Serializable]
    public class WorkJsonResult
    {
        ///<summary>
        /// 错误码
        ///</summary>
        public int errcode { get; set; }

        /// <summary>
        /// 对返回码的文本描述内容
        /// </summary>
        public string errmsg { get; set; }
    }


    /// <summary>
    /// A member lookup reply: the member fields come from the base class, with errcode and errmsg
    /// added.
    /// </summary>
    public class GetQywxMemberResult : QywxMemberModel
    {
        ///<summary>
        /// 错误码
        ///</summary>
        public int errcode { get; set; }

        /// <summary>
        /// 对返回码的文本描述内容
        /// </summary>
        public string errmsg { get; set; }
    }

    /// <summary>
    /// expires_in is the lifetime the service reports for access_token; this code does not track
    /// it.
    /// </summary>
    public class WxAccessTokenResult : WorkJsonResult
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
    }

    public class QywxMsgResult : WorkJsonResult
    {
    }

    public class QywxMemberModel
    {
        public string userid { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// Department ids the member belongs to; WxMsgHelper always sends the single id 1.
        /// </summary>
        public Int64[] department { get; set; }
        /// <summary>
        /// 1 enabled, 0 disabled; a member that is created without setting it is enabled.
        /// </summary>
        public int enable { get; set; } = 1;
    }

    public class QywxTextCardMsgModel
    {
        public string touser { get; set; }
        /// <summary>
        /// msgtype must stay "textcard" for the service to read the textcard field.
        /// </summary>
        public string msgtype { get; set; } = "textcard";
        public string agentid { get; set; }
        public TextCardContentModel textcard { get; set; }
    }

    public class TextCardContentModel
    {
        public string title { get; set; }
        public string description { get; set; }
        /// <summary>
        /// The single-space default is what gets sent when SendMsg receives no url.
        /// </summary>
        public string url { get; set; } = " ";
        public string btntxt { get; set; }
    }
}
