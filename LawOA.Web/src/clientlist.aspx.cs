/*
 * Lists clients twenty per page with sortable columns, an optional name search and a delete
 * action. Page_Load validates the sort parameters, handles t=del or t=search, then fetches the
 * page and builds the pager HTML. GetThUrl builds the header links that flip the sort direction.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class clientlist : BasePage
    {
        public List<ClientModel> clientList = new List<ClientModel>();
        public string PagerHtml = "";
        ClientFactory fac = new ClientFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                var OrderBy = RequestHelper.GetString("ob");
                var OrderType = RequestHelper.GetString("ot");
                // Built before validation, so pager links carry ob and ot exactly as requested;
                // {0} stays as the page-number placeholder.
                string exUrl = "?p={0}&ob=" + Server.UrlEncode(OrderBy) + "&ot=" + Server.UrlEncode(OrderType);
                // Only names made of letters, digits and underscores, not starting with a digit,
                // reach the sort string; anything else, or an empty value, sorts by cid. Any ot
                // other than asc (in any case) becomes desc.
                if (string.IsNullOrEmpty(OrderBy) || !Regex.IsMatch(OrderBy, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    OrderBy = "cid";
                }
                if (!string.Equals(OrderType, "asc", StringComparison.OrdinalIgnoreCase))
                {
                    OrderType = "desc";
                }
                int pageindex = RequestHelper.GetInt("p", 1);
                int pagesize = 20;
                int totalCount = 0;
                string whereSql = "";
                string orderbyString = OrderBy + " " + OrderType;

                string t = RequestHelper.GetString("t");
                if (t == "del")
                {
                    int cid = RequestHelper.GetInt("cid", 0);
                    fac.Delete(cid);
                    // Response.Redirect ends the response here, so the list is not loaded after a
                    // delete.
                    Response.Redirect("clientlist.aspx");
                }
                else if (t == "search")
                {
                    string searchkw = RequestHelper.GetString("searchkw").Trim();
                    searchkw = UtilHelper.SafeCheckSearchKw(searchkw);
                    if (!string.IsNullOrEmpty(searchkw))
                    {
                        // Single quotes are doubled inside the LIKE literal, so a'b becomes
                        // clientname like '%a''b%'.
                        whereSql = string.Format("clientname like '%{0}%'", searchkw.Replace("'", "''"));
                    }
                    exUrl += "&t=" + t + "&searchkw=" + Server.UrlEncode(searchkw);
                }
                clientList = fac.GetList(whereSql, orderbyString, pageindex, pagesize, ref totalCount);
                PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 个客户", totalCount, pagesize, pageindex, exUrl);
            }
        }
        /// <summary>
        /// For the column already sorted, returns the opposite direction; for other columns it
        /// keeps the current direction, or asc when none is given. With ob=clientname&amp;ot=asc,
        /// GetThUrl("clientname") gives ?ob=clientname&amp;ot=desc.
        /// </summary>
        public string GetThUrl(string defaultOrderBy)
        {
            string exurl = "?ob={0}&ot={1}";
            var OrderBy = RequestHelper.GetString("ob");
            var OrderType = RequestHelper.GetString("ot");
            if (defaultOrderBy == OrderBy)
            {
                return string.Format(exurl, defaultOrderBy, OrderType == "asc" ? "desc" : "asc");
            }
            else
            {
                return string.Format(exurl, defaultOrderBy, OrderType == "" ? "asc" : Server.UrlEncode(OrderType));
            }
        }
    }
}
