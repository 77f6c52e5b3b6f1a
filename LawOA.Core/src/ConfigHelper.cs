using System;
using System.IO;
using System.Web;

namespace LawOA.Core
{
    /// <summary>
    /// 环境变量
    /// </summary>
    public class ConfigHelper
    {
        static ConfigModel config = null;
        /// <summary>
        /// Runs on first use of ConfigHelper and needs HttpContext.Current. Touching the class for
        /// the first time outside a request throws TypeInitializationException.
        /// </summary>
        static string configFilePath = HttpContext.Current.Server.MapPath("~/config/siteconfig.config");
        static DateTime configFileModifyDate = DateTime.MinValue;

        /// <summary>
        /// 读取系统参数
        /// </summary>
        /// <returns></returns>
        public static ConfigModel Instance()
        {
            if (!File.Exists(configFilePath))
            {
                Save(new ConfigModel());
            }
            if (config == null ||
                    configFileModifyDate < File.GetLastWriteTime(configFilePath))
            {
                try
                {
                    config = (ConfigModel)SerializeHelper.LoadFromFile(
                                    typeof(ConfigModel), configFilePath);
                    // The load time is recorded, not the file's write time. A Save after this
                    // moment moves the write time past it and triggers a reload.
                    configFileModifyDate = DateTime.Now;
                }
                catch
                {
                    // A failed reload keeps the copy already loaded; a failed first load is raised.
                    if (config == null) throw;
                }
            }

            // Not null: a first load that fails is raised above.
            return config;
        }

        /// <summary>
        /// Replaces the whole file. The cached copy refreshes on the next Instance() call.
        /// </summary>
        public static void Save(ConfigModel info)
        {
            SerializeHelper.SaveToFile(info, configFilePath);
        }
    }

    /// <summary>
    /// Stored as XML in siteconfig.config. Properties absent from the file keep the initial values
    /// shown here. Category lists are pipe-separated, and an empty corp id, secret or agent id
    /// turns off all messaging calls.
    /// </summary>
    public class ConfigModel
    {
        /// <summary>
        /// 数据库链接
        /// </summary>
        public string DBConnStr { get; set; } = "server=.;uid=;pwd=;database=";

        /// <summary>
        /// Cookie名称
        /// </summary>
        public string CookieName { get; set; } = "lawoa";

        /// <summary>
        /// cookie加盐值
        /// </summary>
        public string CookieEncryptionSalt { get; set; } = "law";

        /// <summary>
        /// 公共登陆密钥
        /// </summary>
        public string PublicLoginKey { get; set; } = "abc";

        public string SysTitle { get; set; } = string.Empty;

        public string SysShortTitle { get; set; } = string.Empty;

        public string LoginTitle { get; set; } = string.Empty;

        /// <summary>
        /// 案件编号前缀
        /// </summary>
        public string CaseSNPrestr { get; set; } = "ls";

        /// <summary>
        /// 选择年份自几年
        /// </summary>
        public int StartSelectYear { get; set; } = 2020;

        /// <summary>
        /// 选择年份至几年
        /// </summary>
        public int EndSelectYear { get; set; } = 2025;

        /// <summary>
        /// 安全码--发送消息使用 替换 例如{#yymf8ij}
        /// </summary>
        public string SendMsgSafeCode { get; set; } = string.Empty;

        /// <summary>
        /// 用章类型
        /// </summary>
        public string SealCate { get; set; } = "法律意见书|律师函|行政用章|其他";

        /// <summary>
        /// 请假类型
        /// </summary>
        public string VacateCate { get; set; } = "事假|病假|年假|其他";

        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoicCate { get; set; } = "电子专票|电子普票|纸质专票|纸质普票";

        /// <summary>
        /// 收入类型
        /// </summary>
        public string IncomeCate { get; set; } = "律师费|咨询费|其他";

        /// <summary>
        /// 支出类型
        /// </summary>
        public string ExpenseCate { get; set; } = "差旅费|招待费|行政办公|其他";

        /// <summary>
        /// 收支方式
        /// </summary>
        public string IEModeCate { get; set; } = "现金|微信|支付宝|对公账号|其他";

        //阿里云相关配置
        /// <summary>
        /// 阿里云AccessKeyId
        /// </summary>
        public string AliyunAccessKeyId { get; set; } = "";

        /// <summary>
        /// 阿里云AccessKeySecret
        /// </summary>
        public string AliyunAccessKeySecret { get; set; } = "";

        /// <summary>
        /// 短信签名
        /// </summary>
        public string SMSSignature { get; set; } = "";

        /// <summary>
        /// 短信模板代码
        /// </summary>
        public string RemindSMSCode { get; set; } = "";

        /// <summary>
        /// 开庭提醒首次
        /// </summary>
        public int KaitingFirstRemindDays { get; set; } = 7;
        /// <summary>
        /// 开庭提醒第二次
        /// </summary>
        public int KaitingSecondRemindDays { get; set; } = 1;

        /// <summary>
        /// 举证期限提醒天数
        /// </summary>
        public int JuzhengRemindDays { get; set; } = 3;

        /// <summary>
        /// 复律公文材料到期提醒
        /// </summary>
        public int FlgwRemindDays { get; set; } = 30;

        /// <summary>
        /// 存册备案检查提醒
        /// </summary>
        public int CcbqRemindDays { get; set; } = 30;

        //企微相关配置
        /// <summary>
        /// 企业Id
        /// </summary>
        public string QywxCorpId { get; set; } = "";

        /// <summary>
        /// 企业密钥
        /// </summary>
        public string QywxCorpSecret { get; set; } = "";

        /// <summary>
        /// 应用Id
        /// </summary>
        public string QywxAgentid { get; set; } = "";

        /// <summary>
        /// 企业微信API域名
        /// </summary>
        public string QywxApiHost { get; set; } = "https://qyapi.weixin.qq.com/";

    }
}
