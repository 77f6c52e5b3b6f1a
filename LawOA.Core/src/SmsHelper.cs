/*
 * Texts every lawyer returned by a fixed filter about a newly filed case. Each lawyer gets one SMS
 * through AliyunHelper, naming the case brief and its category.
 */
namespace LawOA.Core
{
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Web;

    /// <summary>
    /// 短信服务
    /// </summary>
    public class SmsHelper
    {
        /// <summary>
        /// 立案后新建案件后短信提醒所有律师
        /// </summary>
        public static void SendNewCaseRemind(LawCaseModel info)
        {
            ConfigModel cfg = ConfigHelper.Instance();
            string templateid = "SMS_166666099";
            string title = "其他案件";
            // The category name replaces the 其他案件 default only when the category id is found.
            CaseCatModel cm = new CaseCatFactory().GetById(info.catid);
            if (cm != null)
            {
                title = cm.catname;
            }
            LawyerFactory lawyerFac = new LawyerFactory();
            // The where clause is passed as it stands; each matching row gets one message, and an
            // empty list sends none.
            List<LawyerModel> lawyers = lawyerFac.GetList("leavepost=0 and userlevel=10", "");
            foreach (LawyerModel item in lawyers)
            {
                // The username, brief and category are escaped, so quotes in them keep the
                // template JSON valid.
                string content = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(item.username) + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(info.brief) + "\", \"catname\":\"" + HttpUtility.JavaScriptStringEncode(title) + "\"}";
                AliyunHelper.SendSms(item.mobile, templateid, content, cfg);
            }
        }

    }
}
