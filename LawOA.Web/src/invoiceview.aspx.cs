/*
 * Read-only view of one invoice request chosen by iid. A missing record redirects to the list, and
 * so does a record owned by someone else when the user is below Partner. GetOpenedInfo repeats the
 * list page's status formatting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class invoiceview : BasePage
    {
        public InvoiceModel pageInfo;
        InvoiceFactory fac = new InvoiceFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                int iid = RequestHelper.GetInt("iid", 0);

                pageInfo = fac.GetById(iid);
                if (pageInfo == null || (loginLawyer.userlevel < UserLevelType.Partner && pageInfo.lawyerid != loginLawyer.lid))
                {
                    Response.Redirect("invoicelist.aspx");
                }
            }
        }

        /// <summary>
        /// 开票信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetOpenedInfo(InvoiceModel info)
        {
            // 0 is pending, 1 issued and 2 not issued, each with the handler's name and date;
            // other values give an empty string.
            if (info.opened == 0)
            {
                return "待处理";
            }
            else if (info.opened == 1)
            {
                return string.Format("已开票<br />处理人：{0}<br />处理时间：{1}", GetLawyerName(info.openedid), info.openeddate.ToString("yyyy-MM-dd"));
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
