/*
 * Sends the same five kinds of deadline reminder as the SMS task, but as HTML messages through
 * WxMsgHelper, with one call per case. After the safe-code check it loads all lawyers into a map,
 * fixes today's date and fetches a token once. It then queries remind-date records with the same
 * day offsets: end dates 30 days ahead, deposit end dates 30 days ahead, 6 or 8 days after
 * datexuanpan, datekaiting 7 or 1 days ahead, and datejuzheng 3 days ahead. The token and the
 * lawyer map are shared by every send.
 */
using System;
using System.Text;
using System.Web;
using LawOA.Core;
using System.Web.Security;
using System.Collections.Generic;
namespace LawOA.Web
{
    public class sendwxmsgtask : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            ConfigModel config = ConfigHelper.Instance();
            // A wrong or missing safecode ends the response with an error text before any database
            // or token call.
            if (RequestHelper.GetString("safecode") != config.SendMsgSafeCode)
            {    
                context.Response.ContentType = "text/plain";  
                context.Response.Write("安全码错误！");
                context.Response.End();
                return;
            }

            //发送微信提醒          
            int totalCount = 0;
            LawCaseFactory fac = new LawCaseFactory();
            RemindDateFactory rmdFac = new RemindDateFactory();

            Dictionary<int, LawyerModel> Lawyers = this.GetLawyers();

            DateTime now = DateTime.Now;
            // This handler requests the token once, before any query, and hands it to every
            // SendMsg call; it is requested even when no rows match.
            WxAccessTokenResult result = WxMsgHelper.GetToken();

            string where = string.Format("catid=4 and DateDiff(d,'{0}',flgwendtime)={1}", now.ToString("yyyy-MM-dd"), 30);
            // Page 1 with int.MaxValue as the page size returns all matches in one page.
            List<RemindDateModel> remindList = rmdFac.GetList(where, "", 1, int.MaxValue, ref totalCount);
            foreach (RemindDateModel rmdm in remindList)
            {
                LawCaseModel caseModel = fac.GetById(rmdm.cid);
                if (caseModel == null)
                {
                    continue;
                }
                Lawyers.TryGetValue(caseModel.lawyerid, out LawyerModel mainLawyer);
                Lawyers.TryGetValue(caseModel.colawyerid, out LawyerModel colawyer);
                // A case lacking either lawyer in the map is skipped entirely, so neither lawyer
                // gets a message for it.
                if (mainLawyer == null || colawyer == null)
                {
                    continue;
                }

                string catname = "法律顾问服务到期提醒";
                // Placeholder {0} is today's date in a Chinese year-month-day format, {1} to {3}
                // are the case serial number, brief and client name, and {4} is the due date for
                // this pass.
                string msg = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个法律顾问服务即将到期。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />服务结束时间：{4}<br />";
                msg = string.Format(msg, now.ToString("yyyy年MM月dd日"), caseModel.serialnumber, caseModel.brief, RemindDateBLL.GetClientName(caseModel), rmdm.flgwendtime.ToString("yyyy-MM-dd"));
                string mainUserId = mainLawyer.qywxid;
                string colawyerUserId = colawyer.qywxid;
                // Both qywxid values go into one SendMsg call per case: the main lawyer's comes
                // first, then the title, body, an empty string, the co-lawyer's id and the token.
                WxMsgHelper.SendMsg(mainUserId, catname, msg, "", colawyerUserId, result);
            }

            //冻结银行存款到期
            where = string.Format("DateDiff(d,'{0}',blockdepositsenddate)={1}", now.ToString("yyyy-MM-dd"), 30);
            // This pass has no catid filter, unlike the first one.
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

                string catname = "冻结银行存款到期提醒";
                string msg = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件的冻结银行存款即将到期。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />冻结银行存款终止日期：{4}<br />";
                msg = string.Format(msg, now.ToString("yyyy年MM月dd日"), caseModel.serialnumber, caseModel.brief, RemindDateBLL.GetClientName(caseModel), rmdm.blockdepositsenddate.ToString("yyyy-MM-dd"));
                string mainUserId = mainLawyer.qywxid;
                string colawyerUserId = colawyer.qywxid;
                WxMsgHelper.SendMsg(mainUserId, catname, msg, "", colawyerUserId, result);
            }

            //上诉截止到期
            where = string.Format("DateDiff(d,datexuanpan,'{0}')={1} or DateDiff(d,datexuanpan,'{0}')={2}", now.ToString("yyyy-MM-dd"), 6, 8);
            // Matches rows 6 or 8 days after datexuanpan, and the date shown is datexuanpan plus
            // 10. For datexuanpan on day D, the message sent on D+6 shows D+10.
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

                string catname = "上诉截止日期到期提醒";
                string msg = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件的上诉截止日期即将到期。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />上诉截止日期：{4}<br />";
                msg = string.Format(msg, now.ToString("yyyy年MM月dd日"), caseModel.serialnumber, caseModel.brief, RemindDateBLL.GetClientName(caseModel), rmdm.datexuanpan.AddDays(10).ToString("yyyy-MM-dd"));
                string mainUserId = mainLawyer.qywxid;
                string colawyerUserId = colawyer.qywxid;
                WxMsgHelper.SendMsg(mainUserId, catname, msg, "", colawyerUserId, result);
            }

            //开庭时间提醒
            where = string.Format("DateDiff(d,'{0}',datekaiting)={1} or DateDiff(d,'{0}',datekaiting)={2}", now.ToString("yyyy-MM-dd"), 7, 1);
            // Matches datekaiting 7 days or 1 day ahead; the time shown keeps hours and minutes.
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

                string catname = "开庭时间提醒";
                string msg = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件将于近期开庭。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />开庭时间：{4}<br />";
                msg = string.Format(msg, now.ToString("yyyy年MM月dd日"), caseModel.serialnumber, caseModel.brief, RemindDateBLL.GetClientName(caseModel), rmdm.datekaiting.ToString("yyyy-MM-dd HH:mm"));
                string mainUserId = mainLawyer.qywxid;
                string colawyerUserId = colawyer.qywxid;
                WxMsgHelper.SendMsg(mainUserId, catname, msg, "", colawyerUserId, result);
            }

            //举证提醒
            where = string.Format("DateDiff(d,'{0}',datejuzheng)={1}", now.ToString("yyyy-MM-dd"), 3);
            // Matches datejuzheng exactly 3 days ahead.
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

                string catname = "举证时间提醒";
                string msg = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件需于近期举证。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />举证时间：{4}<br />";
                msg = string.Format(msg, now.ToString("yyyy年MM月dd日"), caseModel.serialnumber, caseModel.brief, RemindDateBLL.GetClientName(caseModel), rmdm.datejuzheng.ToString("yyyy-MM-dd HH:mm"));
                string mainUserId = mainLawyer.qywxid;
                string colawyerUserId = colawyer.qywxid;
                WxMsgHelper.SendMsg(mainUserId, catname, msg, "", colawyerUserId, result);
            }

            // The same success text is written however many messages went out.
            context.Response.ContentType = "text/plain";  
            context.Response.Write("发送成功！"); 
        }

        /// <summary>
        /// Builds the same lid-to-lawyer map as the SMS task; the first lawyer with a given lid
        /// wins.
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
        /// False makes ASP.NET create a new handler for each request.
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
