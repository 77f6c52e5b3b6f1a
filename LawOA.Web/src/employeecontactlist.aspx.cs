/*
 * Shows the staff contact list thirty entries per page, with no filter and no sort expression, and
 * supplies the button that leads to editing one's own entry.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class employeecontactlist : BasePage
    {
        public List<EmployeeContactModel> ecList = new List<EmployeeContactModel>();
        public string PagerHtml = "";
        EmployeeContactFactory fac = new EmployeeContactFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int pageindex = RequestHelper.GetInt("p", 1);
                int pagesize = 30;
                int totalCount = 0;
                string wheresql = "";
                string orderbysql = "";
                // Only the page number varies in pager links; {0} is its placeholder.
                string exUrl = "?p={0}";

                string t = RequestHelper.GetString("t");
                ecList = fac.GetList(wheresql, orderbysql, pageindex, pagesize, ref totalCount);
                PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条通讯录信息", totalCount, pagesize, pageindex, exUrl);
            }
        }
        /// <summary>
        /// Returns a single link to employeecontactedit.aspx, which edits the logged-in lawyer's
        /// own entry.
        /// </summary>
        public string GetTopNavHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<a href=\"employeecontactedit.aspx\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 登记或修改我的通讯录信息</a>");
            return sb.ToString();
        }
    }
}
