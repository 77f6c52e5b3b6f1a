/*
 * Shows the paged invoice request list and handles single-record actions chosen by the query value
 * t: delete, mark as issued (kpok) and mark as not issued (kpno). Delete requires ownership or
 * Partner level and refuses issued records. The two marking actions take effect only for Partner
 * and above, and every caller is then redirected back to the plain list. Without an action,
 * Partner and above see every request while others see only their own, 20 per page. GetOpenedInfo
 * turns the opened code into status text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class invoicelist : BasePage
    {
        public List<InvoiceModel> invoList = new List<InvoiceModel>();
        public string PagerHtml = "";
        InvoiceFactory fac = new InvoiceFactory();


        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer,ref loginLawyer);

            if (!Page.IsPostBack)
            {
                // Page number comes from p and defaults to 1; the page size is fixed at 20.
                int pageIndex = RequestHelper.GetInt("p", 1);
                int pageSize = 20;
                int recordCount = 0;
                string swhere = "";
                string soder = "";
                string urlpattern = "?p={0}";
                string t = RequestHelper.GetString("t");

                if (t == "del")//删除记录
                {
                    int iid = RequestHelper.GetInt("iid", 0);
                    var dbmodel = fac.GetById(iid);
                    if (dbmodel == null)
                    {
                        // Redirect ends the response, so the checks below never see a null record.
                        Response.Redirect("invoicelist.aspx");
                    }
                    // Ownership is checked before the issued state, so a non-owner gets the
                    // permission message even for an issued record.
                    if (loginLawyer.userlevel < UserLevelType.Partner && dbmodel.lawyerid != loginLawyer.lid)
                    {
                        UtilHelper.OutputJsTip(this.Page, "没有权限删除此发票申请！", "invoicelist.aspx");
                    }
                    else if (dbmodel.opened == 1)
                    {
                        UtilHelper.OutputJsTip(this.Page, "此申请已开发票，数据需留档保存，禁止删除！", "invoicelist.aspx");
                    }
                    else
                    {
                        fac.Delete(iid);
                        UtilHelper.OutputJsTip(this.Page, "已成功删除发票申请！", "invoicelist.aspx");
                    }                    
                }
                else if(t=="kpok")//开票确认
                {
                    // Users below Partner fall through to the redirect with no change made.
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int iid = RequestHelper.GetInt("iid", 0);
                        InvoiceModel invoinfo = fac.GetById(iid);
                        // opened=1 is the issued state; the time and the acting user are stamped
                        // with it.
                        invoinfo.opened = 1;
                        invoinfo.openeddate = DateTime.Now;
                        invoinfo.openedid = loginLawyer.lid;
                        fac.Update(invoinfo);
                    }
                    Response.Redirect("invoicelist.aspx");
                }
                else if (t == "kpno")//不开票确认
                {
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int iid = RequestHelper.GetInt("iid", 0);
                        InvoiceModel invoinfo = fac.GetById(iid);
                        // opened=2 is the declined state. Being non-zero, it also drops out of the
                        // pending invoice count on the dashboard.
                        invoinfo.opened = 2;
                        invoinfo.openeddate = DateTime.Now;
                        invoinfo.openedid = loginLawyer.lid;
                        fac.Update(invoinfo);
                    }

                    Response.Redirect("invoicelist.aspx");
                }
                else if (loginLawyer.userlevel >= UserLevelType.Partner)//编辑权限，无任何过滤
                {
                    // An empty where clause lists every request.
                    swhere = "";                    
                }
                else
                {
                    // Below Partner, rows are limited to the logged-in user's lid.
                    swhere = "lawyerid=" + loginLawyer.lid;
                }
                
                // recordCount is filled by GetList and feeds the total shown by the pager.
                invoList = fac.GetList(swhere, soder, pageIndex, pageSize, ref recordCount);
                this.PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条发票申请", recordCount, pageSize, pageIndex,urlpattern);
            }
        }

        public string GetTopNavHtml()
        {
            string c = RequestHelper.GetString("c");
          
            var tmppageSb = new StringBuilder();
                        
            tmppageSb.AppendLine("<a href=\"invoiceedit.aspx?t=add\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 申请开票</a>");

            return tmppageSb.ToString();
        }

        /// <summary>
        /// 开票信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetOpenedInfo(InvoiceModel info)
        {
            // 0 is pending, 1 issued and 2 not issued, each with the handler's name and date; any
            // other value yields an empty string.
            if (info.opened == 0)
            {
                return "待处理";
            }
            else if (info.opened == 1)
            {
                return string.Format("已开票<br />处理人：{0}<br />处理时间：{1}",GetLawyerName(info.openedid) , info.openeddate.ToString("yyyy-MM-dd"));
            }
            else if (info.opened == 2)
            {
                return string.Format("不开票<br />处理人：{0}<br />处理时间：{1}", GetLawyerName(info.openedid), info.openeddate.ToString("yyyy-MM-dd"));
            }
            else
            {
                return "";
            }
        }

    }
}
