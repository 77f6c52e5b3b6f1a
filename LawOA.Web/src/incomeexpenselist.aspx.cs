/*
 * Lists income or expense records, chosen by ietype, twenty per page with the sum of their
 * amounts, and handles delete and verify actions from query links. Page_Load dispatches on t: del
 * and qrok/qrno change one record and leave through a redirect or a tip, while any other t builds
 * a filter by type, owner and optional date range. The same filter feeds both GetList and
 * GetTotalMoney, so the total matches the listed set. GetTopNavHtml and GetVerifyInfo render the
 * toolbar and each record's verification state for the markup.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class incomeexpenselist : BasePage
    {
        public List<IncomeExpenseModel> ieList = new List<IncomeExpenseModel>();
        public string PagerHtml = "";
        IncomeExpenseFactory fac = new IncomeExpenseFactory();
        /// <summary>
        /// 1 is income and any other value is expense, going by the text rendered below. It is read
        /// from the query in Page_Load and reused by both helper methods.
        /// </summary>
        public int ietype = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int pageindex = RequestHelper.GetInt("p", 1);
                ietype = RequestHelper.GetInt("ietype", 1);
                int pagesize = 20;
                int totalCount = 0;
                string wheresql = "";
                string orderbysql = "";
                string dstr = "全部";
                // {0} is left for the page number; &d= is appended later when a date range is
                // chosen.
                string exUrl = "?ietype=" + ietype + "&p={0}";

                string t = RequestHelper.GetString("t");
                if (t == "del")
                {
                    int ieid = RequestHelper.GetInt("ieid", 0);
                    var info = fac.GetById(ieid);
                    if (info == null)
                    {
                        // Response.Redirect ends the response, so a missing record never reaches
                        // the checks below.
                        Response.Redirect("incomeexpenselist.aspx?ietype=" + ietype);
                    }
                    // Non-partners may delete only their own records; for anyone, a record with
                    // verify equal to 1 is kept and only a tip is shown.
                    if (loginLawyer.userlevel < UserLevelType.Partner && info.lawyerid != loginLawyer.lid)
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限删除此信息！", "incomeexpenselist.aspx?ietype=" + ietype);
                    }
                    else if (info.verify == 1)
                    {
                        string msg = string.Format("{0}，需留档保存，不可删除！", ietype == 1 ? "此收入已被确认到账" : "此支出已被确认");
                        UtilHelper.OutputJsTip(Page, msg, "incomeexpenselist.aspx?ietype=" + ietype);
                    }
                    else
                    {
                        fac.Delete(ieid);
                        UtilHelper.OutputJsTip(Page, "已成功删除此信息！", "incomeexpenselist.aspx?ietype=" + ietype);
                    }
                }
                else if (t == "qrok" || t == "qrno")
                {
                    // Only Partner and above can verify: qrok sets verify to 1 and qrno to 2,
                    // stamping the date and the verifier. Other users are redirected with no
                    // change.
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int ieid = RequestHelper.GetInt("ieid", 0);
                        var info = fac.GetById(ieid);
                        info.verify = t == "qrok" ? 1 : 2;
                        info.verifydate = DateTime.Now;
                        info.verifyid = loginLawyer.lid;
                        fac.Update(info);
                    }
                    Response.Redirect("incomeexpenselist.aspx?ietype=" + ietype);
                }
                else
                {
                    // Partners see every record of the type; others see only their own, so
                    // ietype=2 for lid 7 gives ietype=2 and lawyerid=7.
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        wheresql = "ietype=" + ietype;
                    }
                    else
                    {
                        wheresql = "ietype=" + ietype + " and lawyerid=" + loginLawyer.lid;
                    }
                    // d picks a range on pubdate using SQL Server datediff: 1 is the same day, 2
                    // the same week, 3 the same month and 4 the same year. Any other positive
                    // value adds no condition but is still kept in the pager links, and 0 or less
                    // means all records.
                    int d = RequestHelper.GetInt("d", 0);
                    if (d > 0)
                    {
                        if (d == 1)
                        {
                            wheresql += " and datediff(dd,[pubdate],getdate())=0";
                            dstr = "今日";
                        }
                        else if (d == 2)
                        {
                            wheresql += " and datediff(week,[pubdate],getdate())=0";
                            dstr = "本周";
                        }
                        else if (d == 3)
                        {
                            wheresql += " and datediff(month,[pubdate],getdate())=0";
                            dstr = "本月";
                        }
                        else if (d == 4)
                        {
                            wheresql += " and datediff(year,[pubdate],getdate())=0";
                            dstr = "本年";
                        }
                        exUrl += "&d=" + d;
                    }
                }
                ieList = fac.GetList(wheresql, orderbysql, pageindex, pagesize, ref totalCount);
                // Summed over the same where clause, not just the current page.
                decimal ieSum = fac.GetTotalMoney(wheresql);

                // With ietype 1, d 3 and a sum of 1500.00 this gives 共有 {0} 条收入记录 本月共1500.00元,
                // with {0} left as a placeholder for the count.
                string countMsg = "共有 {0} 条" + (ietype == 1 ? "收入" : "支出") + "记录 " + dstr + "共" + ieSum + "元";
                PagerHtml = UtilHelper.BuildAdminPager(countMsg, totalCount, pagesize, pageindex, exUrl);
            }
        }
        /// <summary>
        /// Everyone gets the add button for the current type. Partner and above also get range
        /// buttons for today, this month, this year and all, with the one matching the current d
        /// marked btn-info.
        /// </summary>
        public string GetTopNavHtml()
        {
            int d = RequestHelper.GetInt("d", 0);
            StringBuilder sb = new StringBuilder();
            if (ietype == 1)
            {
                sb.AppendLine("<a href=\"incomeexpenseedit.aspx?ietype=1&t=add\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 新增收入</a>");
            }
            else
            {
                sb.AppendLine("<a href=\"incomeexpenseedit.aspx?ietype=2&t=add\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 新增支出</a>");
            }
            if (loginLawyer.userlevel >= UserLevelType.Partner)
            {
                if (ietype == 1)
                {
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=1&d=1\" class=\"btn " + (d == 1 ? "btn-info" : "btn-default") + "\">今日收入</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=1&d=3\" class=\"btn " + (d == 3 ? "btn-info" : "btn-default") + "\">本月收入</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=1&d=4\" class=\"btn " + (d == 4 ? "btn-info" : "btn-default") + "\">本年收入</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=1\" class=\"btn " + (d == 0 ? "btn-info" : "btn-default") + "\">全部收入</a>");
                }
                else
                {
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=2&d=1\" class=\"btn " + (d == 1 ? "btn-info" : "btn-default") + "\">今日支出</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=2&d=3\" class=\"btn " + (d == 3 ? "btn-info" : "btn-default") + "\">本月支出</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=2&d=4\" class=\"btn " + (d == 4 ? "btn-info" : "btn-default") + "\">本年支出</a>");
                    sb.AppendLine("<a href=\"incomeexpenselist.aspx?ietype=2\" class=\"btn " + (d == 0 ? "btn-info" : "btn-default") + "\">全部支出</a>");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uses the page's ietype, not the record's. verify 0 is pending, 1 is confirmed received
        /// or paid, and 2 is confirmed not received or not paid; each confirmed state shows the
        /// verifier's name and date. Any other value renders empty.
        /// </summary>
        public string GetVerifyInfo(IncomeExpenseModel info)
        {
            if(ietype==1)
            {
                if (info.verify == 0)
                {
                    return "待确认";
                }
                else if (info.verify == 1)
                {
                    return string.Format("确认已到账<br />确认人：{0}<br />确认时间：{1}", GetLawyerName(info.verifyid), info.verifydate.ToString("yyyy-MM-dd"));
                }
                else if (info.verify == 2)
                {
                    return string.Format("确认未到账<br />确认人：{0}<br />确认时间：{1}", GetLawyerName(info.verifyid), info.verifydate.ToString("yyyy-MM-dd"));
                }
            }
            else
            {
                if (info.verify == 0)
                {
                    return "待确认";
                }
                else if (info.verify == 1)
                {
                    return string.Format("确认已支出<br />确认人：{0}<br />确认时间：{1}", GetLawyerName(info.verifyid), info.verifydate.ToString("yyyy-MM-dd"));
                }
                else if (info.verify == 2)
                {
                    return string.Format("确认未支出<br />确认人：{0}<br />确认时间：{1}", GetLawyerName(info.verifyid), info.verifydate.ToString("yyyy-MM-dd"));
                }
            }
            return "";
        }
    }
}
