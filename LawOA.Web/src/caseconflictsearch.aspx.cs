namespace LawOA.Web.lawoa
{
    using LawOA.Core;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class caseconflictsearch : BasePage
    {
        private LawCaseFactory fac = new LawCaseFactory();
        public List<LawOA.Core.LawCaseModel> lawCaseList = new List<LawOA.Core.LawCaseModel>();
        private ClientFactory clientfac = new ClientFactory();
        public string PagerHtml = "";

        public string GetClientName(LawOA.Core.LawCaseModel lcm)
        {
            if (lcm == null)
            {
                return "";
            }
            if (lcm.clientid <= 0)
            {
                return lcm.clientname;
            }
            LawOA.Core.ClientModel model = new ClientFactory().GetById((long) lcm.clientid);
            if (model != null)
            {
                return model.clientname;
            }
            return lcm.clientname;
        }

        public string GetThUrl(string defaultOrderBy)
        {
            string str = "?ob={0}&ot={1}&ctopposingpartyname={2}&action={3}";
            string str2 = RequestHelper.GetString("ob");
            string str3 = RequestHelper.GetString("ot");
            string str4 = RequestHelper.GetString("ctopposingpartyname");
            string str5 = RequestHelper.GetString("action");
            if (defaultOrderBy == str2)
            {
                return string.Format(str, defaultOrderBy, (str3 == "asc") ? "desc" : "asc", base.Server.UrlEncode(str4), base.Server.UrlEncode(str5));
            }
            return string.Format(str, defaultOrderBy, (str3 == "") ? "asc" : base.Server.UrlEncode(str3), base.Server.UrlEncode(str4), base.Server.UrlEncode(str5));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            LawOA.Core.Security.CheckRedirect((byte) 3, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                string queryString = RequestHelper.GetString("action");
                string d = RequestHelper.GetString("ob");
                string str3 = RequestHelper.GetString("ot");
                string str4 = "?p={0}&ob=" + base.Server.UrlEncode(d) + "&ot=" + base.Server.UrlEncode(str3);
                string expString = "";
                if (queryString == "ctso")
                {
                    string str5 = RequestHelper.GetQueryString("ctopposingpartyname").Trim();
                    if (!string.IsNullOrEmpty(str5))
                    {
                        string safeName = str5.Replace("'", "''");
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
                        if (d == "" || !Regex.IsMatch(d, "^[A-Za-z0-9_]+$"))
                        {
                            d = "cid";
                        }
                        if (str3 != "asc")
                        {
                            str3 = "desc";
                        }
                        string orderBy = d + " " + str3;
                        this.lawCaseList = this.fac.GetList(expString, orderBy, pageIndex, pageSize, ref recordCount);
                        str4 = str4 + "&action=ctso&ctopposingpartyname=" + base.Server.UrlEncode(str5);
                        this.PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条", recordCount, pageSize, pageIndex, str4);
                    }
                }
            }
        }
    }
}
