/*
 * Searches cases by party name for a conflict check and shows one sorted, paged result list.
 * Page_Load reads the search name, sort column and order from the request. It builds a filter that
 * matches cases linked to clients whose name contains the text, or cases whose own stored client
 * name contains it. It then fills lawCaseList and PagerHtml. GetThUrl and GetClientName are public
 * helpers: one builds the sort link for a column header, the other gives the client name for a
 * case.
 */
namespace LawOA.Web.lawoa
{
    using LawOA.Core;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class caseconflictsearch : BasePage
    {
        private LawCaseFactory fac = new LawCaseFactory();
        /// <summary>
        /// Stays empty unless a ctso search with a non-empty name runs, so nothing is listed on a
        /// plain visit.
        /// </summary>
        public List<LawCaseModel> lawCaseList = new List<LawCaseModel>();
        private ClientFactory clientfac = new ClientFactory();
        public string PagerHtml = "";

        /// <summary>
        /// Returns "" for null and the case's stored clientname when clientid is zero or negative.
        /// Otherwise it returns the name from the client record, falling back to the stored name
        /// when no record comes back. Each call queries the client table once.
        /// </summary>
        public string GetClientName(LawCaseModel lcm)
        {
            if (lcm == null)
            {
                return "";
            }
            if (lcm.clientid <= 0)
            {
                return lcm.clientname;
            }
            ClientModel model = new ClientFactory().GetById(lcm.clientid);
            if (model != null)
            {
                return model.clientname;
            }
            return lcm.clientname;
        }

        /// <summary>
        /// Keeps the current search name and action in the link. For the column already sorted,
        /// "asc" flips to "desc" and any other order type gives "asc". For example, with
        /// ob=cid&amp;ot=asc, GetThUrl("cid") yields ob=cid&amp;ot=desc and GetThUrl("brief")
        /// yields ob=brief&amp;ot=asc.
        /// </summary>
        public string GetThUrl(string defaultOrderBy)
        {
            string urlFormat = "?ob={0}&ot={1}&ctopposingpartyname={2}&action={3}";
            string currentOrderBy = RequestHelper.GetString("ob");
            string currentOrderType = RequestHelper.GetString("ot");
            string currentOpposingPartyName = RequestHelper.GetString("ctopposingpartyname");
            string currentAction = RequestHelper.GetString("action");
            if (defaultOrderBy == currentOrderBy)
            {
                return string.Format(urlFormat, defaultOrderBy, (currentOrderType == "asc") ? "desc" : "asc", base.Server.UrlEncode(currentOpposingPartyName), base.Server.UrlEncode(currentAction));
            }
            return string.Format(urlFormat, defaultOrderBy, (currentOrderType == "") ? "asc" : base.Server.UrlEncode(currentOrderType), base.Server.UrlEncode(currentOpposingPartyName), base.Server.UrlEncode(currentAction));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");
                string orderField = RequestHelper.GetString("ob");
                string orderType = RequestHelper.GetString("ot");
                // The {0} slot is left for the page number. ob and ot go in as requested, before
                // the checks below normalize them.
                string pagerUrl = "?p={0}&ob=" + base.Server.UrlEncode(orderField) + "&ot=" + base.Server.UrlEncode(orderType);
                string expString = "";
                if (action == "ctso")
                {
                    string opposingPartyName = RequestHelper.GetQueryString("ctopposingpartyname").Trim();
                    if (!string.IsNullOrEmpty(opposingPartyName))
                    {
                        // Single quotes are doubled so the name stays inside the quoted LIKE
                        // literal.
                        string safeName = opposingPartyName.Replace("'", "''");
                        // The ids come back as text that goes inside "in (...)". When the text is
                        // empty, only the stored-name match is used, since an empty IN list would
                        // not be valid.
                        string listIds = this.clientfac.GetListIds(string.Format("clientname like '%{0}%'", safeName));
                        if (!string.IsNullOrEmpty(listIds))
                        {
                            expString = "clientid in (" + listIds + ") or " + string.Format("clientname like '%{0}%'", safeName);
                        }
                        else
                        {
                            expString = string.Format("clientname like '%{0}%'", safeName);
                        }
                        int pageIndex = RequestHelper.GetInt("p", 1);
                        int pageSize = 20;
                        int recordCount = 0;
                        // Only letters, digits and underscores are accepted, because the column is
                        // joined straight into the ORDER BY text; anything else falls back to cid.
                        // Any order other than "asc" becomes "desc".
                        if (orderField == "" || !Regex.IsMatch(orderField, "^[A-Za-z0-9_]+$"))
                        {
                            orderField = "cid";
                        }
                        if (orderType != "asc")
                        {
                            orderType = "desc";
                        }
                        string orderBy = orderField + " " + orderType;
                        // recordCount comes back by ref with the total match count, which
                        // BuildAdminPager uses with pageSize 20.
                        this.lawCaseList = this.fac.GetList(expString, orderBy, pageIndex, pageSize, ref recordCount);
                        pagerUrl = pagerUrl + "&action=ctso&ctopposingpartyname=" + base.Server.UrlEncode(opposingPartyName);
                        this.PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条", recordCount, pageSize, pageIndex, pagerUrl);
                    }
                }
            }
        }
    }
}
