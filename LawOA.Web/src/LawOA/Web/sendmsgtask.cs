/*
 * Sends SMS deadline reminders for cases when called with the configured safe code, and answers in
 * plain text. It loads all lawyers once into a map, fixes today's date, then runs five queries
 * against remind-date records, each picking rows whose particular date lies a set number of days
 * from today. For each row it loads the case, finds its main lawyer and co-lawyer, and sends each
 * of them one message built from the case and the matching date. The five passes share the lawyer
 * map, the date and the factories, and run in a fixed order.
 */
using System;
using System.Text;
using System.Web;
using LawOA.Core;
using System.Web.Security;
using System.Collections.Generic;
namespace LawOA.Web
{
    public class sendmsgtask : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            ConfigModel config = ConfigHelper.Instance();
            // A request whose safecode parameter differs from config.SendMsgSafeCode gets an error
            // text, and no query or send happens.
            if (RequestHelper.GetString("safecode") != config.SendMsgSafeCode)
            {    
                context.Response.ContentType = "text/plain";  
                context.Response.Write("安全码错误！");
                context.Response.End();
                return;
            }

            //发送短信提醒          
            int totalCount = 0;
            LawCaseFactory fac = new LawCaseFactory();
            RemindDateFactory rmdFac = new RemindDateFactory();
            
            // The map is built once and reused by all five passes, so each row costs a case lookup
            // but no lawyer query.
            Dictionary<int, LawyerModel> Lawyers = this.GetLawyers();

            // Captured once so all five queries compare against the same calendar day, even if the
            // run crosses midnight.
            DateTime now = DateTime.Now;
            // DateDiff(d, today, flgwendtime) counts day boundaries from today to the end date, so
            // 30 picks rows whose end date is exactly 30 days ahead, and the filter also requires
            // catid 4. A row therefore matches on exactly one calendar day, and each run on that
            // day picks it again.
            string where = string.Format("catid=4 and DateDiff(d,'{0}',flgwendtime)={1}", now.ToString("yyyy-MM-dd"), 30);
            // Page 1 with int.MaxValue as the page size asks for every matching row in one page.
            List<RemindDateModel> remindList = rmdFac.GetList(where, "",1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                // TryGetValue leaves the out variable null when the id is absent, and the check
                // below relies on that.
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                // Both lawyers must be in the map; a case missing either one sends nothing, not
                // even to the lawyer who was found.
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                // All five passes use this same template value and vary only catname and enddate
                // in the parameters.
                string jsonTemplate = "SMS_171854329";
                string catname = "法律顾问到期";
                // The parameter JSON is built by string concatenation. JavaScriptStringEncode
                // escapes quotes and backslashes in the name, brief and client name, so those
                // values stay inside their JSON strings.
                string jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(mainLawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\""+catname+"\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\", \"enddate\":\"" + rmdm.flgwendtime.ToString("yyyy-MM-dd") + "\"}";
                // The main lawyer's message carries their own username; the co-lawyer's message
                // below differs only in username and mobile.
                AliyunHelper.SendSms(mainLawyer.mobile, jsonTemplate, jsonParam, config);
                jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\", \"enddate\":\"" + rmdm.flgwendtime.ToString("yyyy-MM-dd") + "\"}";
                AliyunHelper.SendSms(colawyer.mobile, jsonTemplate, jsonParam, config);
            }

            //冻结银行存款到期
            where = string.Format("DateDiff(d,'{0}',blockdepositsenddate)={1}", now.ToString("yyyy-MM-dd"), 30);
            // Deposit end dates exactly 30 days from today match here, without the catid filter of
            // the first pass; enddate is that deposit end date.
            remindList = rmdFac.GetList(where, "", 1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                string jsonTemplate = "SMS_171854329";
                string catname = "冻结银行存款到期";
                string jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(mainLawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\",\"enddate\":\"" + rmdm.blockdepositsenddate.ToString("yyyy-MM-dd") + "\"}";
                // Each pass puts its own date field into enddate, here blockdepositsenddate.
                AliyunHelper.SendSms(mainLawyer.mobile, jsonTemplate, jsonParam, config);
                jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colawyer.username) + "\",\"sn\":\"" + caseModel.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\",\"enddate\":\"" + rmdm.blockdepositsenddate.ToString("yyyy-MM-dd") + "\"}";
                AliyunHelper.SendSms(colawyer.mobile, jsonTemplate, jsonParam, config);
            }

            //上诉截止到期
            where = string.Format("DateDiff(d,datexuanpan,'{0}')={1} or DateDiff(d,datexuanpan,'{0}')={2}", now.ToString("yyyy-MM-dd"), 6, 8);
            // The DateDiff arguments are reversed here, so the count is days elapsed since
            // datexuanpan, and rows match 6 or 8 days after it. The date sent is datexuanpan plus
            // 10. For datexuanpan on day D, messages go out on D+6 and D+8, four and two days
            // before D+10.
            remindList = rmdFac.GetList(where, "", 1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                string jsonTemplate = "SMS_171854329";
                string catname = "上诉截止日期";
                string jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(mainLawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\", \"enddate\":\"" + rmdm.datexuanpan.AddDays(10).ToString("yyyy-MM-dd") + "\"}";
                AliyunHelper.SendSms(mainLawyer.mobile, jsonTemplate, jsonParam, config);
                jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\",\"enddate\":\"" + rmdm.datexuanpan.AddDays(10).ToString("yyyy-MM-dd") + "\"}";
                AliyunHelper.SendSms(colawyer.mobile, jsonTemplate, jsonParam, config);
            }

            //开庭时间提醒
            where = string.Format("DateDiff(d,'{0}',datekaiting)={1} or DateDiff(d,'{0}',datekaiting)={2}", now.ToString("yyyy-MM-dd"), 7, 1);
            // Rows whose datekaiting is 7 days or 1 day ahead match, so each such date gets two
            // reminders, a week before and the day before. The HH:mm format keeps the time of day
            // in enddate.
            remindList = rmdFac.GetList(where, "", 1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                string jsonTemplate = "SMS_171854329";
                string catname = "开庭时间提醒";
                string jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(mainLawyer.username) +"\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\" , \"enddate\":\"" + rmdm.datekaiting.ToString("yyyy-MM-dd HH:mm") + "\"}";
                AliyunHelper.SendSms(mainLawyer.mobile, jsonTemplate, jsonParam, config);
                jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colawyer.username) + "\", \"sn\":\"" + caseModel.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\" , \"enddate\":\"" + rmdm.datekaiting.ToString("yyyy-MM-dd HH:mm") + "\"}";
                AliyunHelper.SendSms(colawyer.mobile, jsonTemplate, jsonParam, config);
            }

            //举证提醒
            where = string.Format("DateDiff(d,'{0}',datejuzheng)={1}", now.ToString("yyyy-MM-dd"), 3);
            // Rows whose datejuzheng is exactly 3 days ahead match; as with datekaiting, enddate
            // carries hours and minutes.
            remindList = rmdFac.GetList(where, "", 1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                string jsonTemplate = "SMS_171854329";
                string catname = "举证时间提醒";
                string jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(mainLawyer.username) +"\",\"sn\":\"" + caseModel.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\" ,\"enddate\":\"" + rmdm.datejuzheng.ToString("yyyy-MM-dd HH:mm") + "\"}";
                AliyunHelper.SendSms(mainLawyer.mobile, jsonTemplate, jsonParam, config);
                jsonParam = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colawyer.username) + "\",\"sn\":\"" + caseModel.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(caseModel.brief) + "\", "
                    + "\"catname\":\"" + catname + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(RemindDateBLL.GetClientName(caseModel)) + "\" , \"enddate\":\"" + rmdm.datejuzheng.ToString("yyyy-MM-dd HH:mm") + "\"}";
                AliyunHelper.SendSms(colawyer.mobile, jsonTemplate, jsonParam, config);
            }

            // The same success text is written whether zero or many messages were sent.
            context.Response.ContentType = "text/plain";  
            context.Response.Write("发送成功！"); 
        }

        /// <summary>
        /// Builds a lid-to-lawyer map from the full lawyer list; when ids repeat, the first lawyer
        /// in list order wins and later ones are ignored.
        /// </summary>
        public Dictionary<int, LawyerModel> GetLawyers()
        {
            LawyerFactory lawFac = new LawyerFactory();
            List<LawyerModel> Lawyers = lawFac.GetList();
            Dictionary<int, LawyerModel> LawyersDIc = new Dictionary<int, LawyerModel>();
            foreach (LawyerModel lawyer in Lawyers)
            {
                if (!LawyersDIc.ContainsKey(lawyer.lid))
                {
                    LawyersDIc.Add(lawyer.lid, lawyer);
                }
            }
            return LawyersDIc;
        }

        /// <summary>
        /// False tells ASP.NET not to reuse this instance, so each request gets a fresh handler.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
