/*
 * Lists cases 20 per page, with sorting, a search form, approval-status views and a delete action,
 * each chosen by request values on a non-postback request. Page_Load builds a SQL filter string
 * and, in step with it, a pager URL template, so every filter applied is carried to the other
 * pages. Users below Partner are limited to cases where they are the lawyer or co-lawyer on every
 * list fetch. After the list is fetched, LoadDicts fills the id-to-name dictionaries that the
 * Get...Name helpers read as the template renders each row; those helpers return "" if called
 * before LoadDicts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caselist : BasePage
    {
        /// <summary>
        /// Rows for the current page, read by the page template.
        /// </summary>
        public List<LawCaseModel> lawCaseList = new List<LawCaseModel>();

        /// <summary>
        /// Pager markup from UtilHelper.BuildAdminPager, rendered by the template.
        /// </summary>
        public string PagerHtml = "";

        private LawCaseFactory fac = new LawCaseFactory();

        private CaseFileFactory cfFac = new CaseFileFactory();

        private ClientFactory clientfac = new ClientFactory();

        /// <summary>
        /// Lookup tables keyed by id; LoadDicts fills them and the name helpers read them.
        /// </summary>
        private Dictionary<int, string> lawyers = new Dictionary<int, string>();

        private Dictionary<int, string> states = new Dictionary<int, string>();

        private Dictionary<int, string> cates = new Dictionary<int, string>();

        private Dictionary<int, string> stages = new Dictionary<int, string>();

        private Dictionary<int, string> roles = new Dictionary<int, string>();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!base.Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");
                string orderField = RequestHelper.GetString("ob");
                string orderType = RequestHelper.GetString("ot");
                // The {0} stays in the template for the pager to fill with each page number. Sort
                // field and direction are URL-encoded so page links keep the user's sort.
                string pagerUrl = "?p={0}&ob=" + base.Server.UrlEncode(orderField) + "&ot=" + base.Server.UrlEncode(orderType);
                // An empty string means no filter; each branch below either sets it or appends to
                // it with " and ".
                string where = "";
                if (action == "del")
                {
                    // Only Partner and above may delete; everyone else gets a refusal message.
                    if (this.loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int cid = RequestHelper.GetInt("cid", 0);
                        LawCaseModel lawCase = this.fac.GetById(cid);
                        if (lawCase == null)
                        {
                            base.Response.Redirect("caselist.aspx");
                        }
                        TimeSpan timeSpan = DateTime.Now - lawCase.createtime;
                        // Approved cases older than 30 days are kept. A case with approved 1
                        // created 31 days ago is refused, while one created 10 days ago is
                        // deleted; an unapproved case is deleted at any age.
                        if (lawCase.approved == 1 && timeSpan.TotalDays > 30.0)
                        {
                            UtilHelper.OutputJsTip(base.Page, "为避免误操作导致数据丢失，系统不允许删除已审批且新增时间超过30天的案件！", "caselist.aspx");
                        }
                        else
                        {
                            // Each attached file is removed from disk through its mapped path and
                            // then as a record. The case documents follow, and the case row is
                            // deleted last.
                            List<CaseFileModel> caseFiles = this.cfFac.GetByCid(cid);
                            foreach (CaseFileModel caseFile in caseFiles)
                            {
                                File.Delete(base.Server.MapPath(caseFile.filepath));
                                this.cfFac.Delete(caseFile.fid);
                            }
                            CaseDocFactory caseDocFactory = new CaseDocFactory();
                            List<CaseDocModel> caseDocs = caseDocFactory.GetByCid(cid);
                            foreach (CaseDocModel caseDoc in caseDocs)
                            {
                                caseDocFactory.Delete(caseDoc.docid);
                            }
                            this.fac.Delete(cid);
                            UtilHelper.OutputJsTip(base.Page, "已删除案件！", "caselist.aspx");
                        }
                    }
                    else
                    {
                        UtilHelper.OutputJsTip(base.Page, "您无权限删除案件！", "caselist.aspx");
                    }
                }
                else
                {
                    if (action == "search")
                    {
                        // Text filters are trimmed, so whitespace-only input counts as not given;
                        // id filters use -1 to mean not given.
                        string serialNumber = RequestHelper.GetQueryString("serialnumber").Trim();
                        int lawyerId = RequestHelper.GetQueryInt("lawyerid", -1);
                        int catId = RequestHelper.GetQueryInt("catid", -1);
                        int stateId = RequestHelper.GetQueryInt("stateid", -1);
                        string clientName = RequestHelper.GetQueryString("clientname").Trim();
                        string opposingPartyName = RequestHelper.GetQueryString("opposingpartyname").Trim();
                        string dateStart = RequestHelper.GetQueryString("dateshouanstart");
                        string dateEnd = RequestHelper.GetQueryString("dateshouanend");
                        // action=search and vt=so keep the page links in search mode.
                        pagerUrl = pagerUrl + "&action=search&vt=so";
                        // Filters are joined with " and " in this order. For example, serial "A1"
                        // with lawyerid 3 gives serialnumber='A1' and (lawyerid=3 or
                        // colawyerid=3).
                        if (serialNumber != "")
                        {
                            where = "serialnumber='" + EscapeSql(serialNumber) + "'";
                            pagerUrl = pagerUrl + "&serialnumber=" + base.Server.UrlEncode(serialNumber);
                        }
                        if (lawyerId > -1)
                        {
                            where = ((where == "") ? ("(lawyerid=" + lawyerId + " or colawyerid=" + lawyerId + ")") : (where + " and (lawyerid=" + lawyerId + " or colawyerid=" + lawyerId + ")"));
                            pagerUrl = pagerUrl + "&lawyerid=" + lawyerId;
                        }
                        // A case matches when its clientid is among the ids of clients whose name
                        // contains the text, or when its own clientname contains it. If no client
                        // name matches, only the text test on the case is used.
                        if (clientName != "")
                        {
                            // Escaped once, then reused in both the client lookup and the case
                            // filter.
                            string clientNameSql = EscapeSql(clientName);
                            string listIds = this.clientfac.GetListIds("clientname like '%" + clientNameSql + "%'");
                            string clientWhere = (listIds == "") ? ("clientname like '%" + clientNameSql + "%'") : ("clientid in (" + listIds + ") or clientname like '%" + clientNameSql + "%'");
                            where = ((where == "") ? ("(" + clientWhere + ")") : (where + " and (" + clientWhere + ")"));
                            pagerUrl = pagerUrl + "&clientname=" + base.Server.UrlEncode(clientName);
                        }
                        if (catId > -1)
                        {
                            where = ((where == "") ? ("catid=" + catId) : (where + " and catid=" + catId));
                            pagerUrl = pagerUrl + "&catid=" + catId;
                        }
                        if (stateId > -1)
                        {
                            where = ((where == "") ? ("stateid=" + stateId) : (where + " and stateid=" + stateId));
                            pagerUrl = pagerUrl + "&stateid=" + stateId;
                        }
                        if (opposingPartyName != "")
                        {
                            where = ((where == "") ? ("opposingpartyname like '%" + EscapeSql(opposingPartyName) + "%'") : (where + " and opposingpartyname like '%" + EscapeSql(opposingPartyName) + "%'"));
                            pagerUrl = pagerUrl + "&opposingpartyname=" + base.Server.UrlEncode(opposingPartyName);
                        }
                        DateTime dateTime;
                        // Only a parseable date filters, and it is written as yyyy-MM-dd so only
                        // the day counts. A day difference of 0 or more from the start date to
                        // createtime keeps cases created on or after that day.
                        if (DateTime.TryParse(dateStart, out dateTime))
                        {
                            if (where == "")
                            {
                                where = string.Format("DateDiff(d,'{0}',createtime)>=0", dateTime.ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                where += string.Format(" and DateDiff(d,'{0}',createtime)>=0", dateTime.ToString("yyyy-MM-dd"));
                            }
                            pagerUrl = pagerUrl + "&dateshouanstart=" + dateStart;
                        }
                        // The end date works the same way with <=0, keeping cases created on or
                        // before that day, so the range includes both ends.
                        if (DateTime.TryParse(dateEnd, out dateTime))
                        {
                            if (where == "")
                            {
                                where = string.Format("DateDiff(d,'{0}',createtime)<=0", dateTime.ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                where += string.Format(" and DateDiff(d,'{0}',createtime)<=0", dateTime.ToString("yyyy-MM-dd"));
                            }
                            pagerUrl = pagerUrl + "&dateshouanend=" + dateEnd;
                        }
                    }
                    else
                    {
                        if (action == "viewsp")
                        {
                            // The t value picks an approval view. dsp shows approved=0. brsp and
                            // brfp show approved 1 and 2 where the current user is the approver;
                            // qtrsp and qtrfp show the same states where the approver is someone
                            // else. Any other value leaves the filter empty.
                            string viewType = RequestHelper.GetString("t");
                            if (viewType != null)
                            {
                                if (!(viewType == "dsp"))
                                {
                                    if (!(viewType == "brsp"))
                                    {
                                        if (!(viewType == "qtrsp"))
                                        {
                                            if (!(viewType == "brfp"))
                                            {
                                                if (viewType == "qtrfp")
                                                {
                                                    where = "approved=2 and approverid<>" + this.loginLawyer.lid;
                                                }
                                            }
                                            else
                                            {
                                                where = "approved=2 and approverid=" + this.loginLawyer.lid;
                                            }
                                        }
                                        else
                                        {
                                            where = "approved=1 and approverid<>" + this.loginLawyer.lid;
                                        }
                                    }
                                    else
                                    {
                                        where = "approved=1 and approverid=" + this.loginLawyer.lid;
                                    }
                                }
                                else
                                {
                                    where = "approved=0";
                                }
                            }
                            pagerUrl = pagerUrl + "&action=viewsp&vt=sp&t=" + viewType;
                        }
                    }
                }
                // The page number defaults to 1, and the page size is fixed at 20.
                int pageIndex = RequestHelper.GetInt("p", 1);
                int pageSize = 20;
                // GetList sets this by reference to the total number of matching rows, which the
                // pager uses.
                int recordCount = 0;
                // For users below Partner, the own-case clause replaces the filter, and the
                // earlier filter is kept only for a search. For lid 4 searching catid=2 the result
                // is (lawyerid=4 or colawyerid=4) and (catid=2); an approval view's filter is not
                // kept.
                if (this.loginLawyer.userlevel < UserLevelType.Partner)
                {
                    where = string.Format("(lawyerid={0} or colawyerid={0})", this.loginLawyer.lid) + ((action == "search" && where != "") ? " and (" + where + ")" : "");
                }
                // With no sort given, the list is sorted by cid descending.
                if (orderField == "")
                {
                    orderField = "cid";
                }
                if (orderType == "")
                {
                    orderType = "desc";
                }
                // The sort field and direction are inserted into the ORDER BY text as they are.
                // The field must therefore look like a plain identifier, and the direction must be
                // asc or desc in any letter case. A field of "a b" falls back to cid, and a
                // direction of "up" falls back to desc.
                if (!Regex.IsMatch(orderField, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    orderField = "cid";
                }
                if (!string.Equals(orderType, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(orderType, "desc", StringComparison.OrdinalIgnoreCase))
                {
                    orderType = "desc";
                }
                string orderby = orderField + " " + orderType;
                // Passes the filter, order, page and size; recordCount comes back through ref.
                this.lawCaseList = this.fac.GetList(where, orderby, pageIndex, pageSize, ref recordCount);
                this.PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条", recordCount, pageSize, pageIndex, pagerUrl);
                // Loaded after the list so the row helpers can resolve names while the page
                // renders.
                this.LoadDicts();
            }
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a quoted SQL literal, for example a'b
        /// becomes a''b; null gives "".
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Loads lawyers, states, categories, stages and client roles into their dictionaries.
        /// Where an id repeats, the first name is kept.
        /// </summary>
        private void LoadDicts()
        {
            LawyerFactory lawyerFactory = new LawyerFactory();
            List<LawyerModel> lawyerList = lawyerFactory.GetList();
            foreach (LawyerModel lawyer in lawyerList)
            {
                if (!this.lawyers.ContainsKey(lawyer.lid))
                {
                    this.lawyers.Add(lawyer.lid, lawyer.username);
                }
            }
            CaseStateFactory caseStateFactory = new CaseStateFactory();
            List<CaseStateModel> stateList = caseStateFactory.GetList();
            foreach (CaseStateModel state in stateList)
            {
                if (!this.states.ContainsKey(state.sid))
                {
                    this.states.Add(state.sid, state.statename);
                }
            }
            CaseCatFactory caseCatFactory = new CaseCatFactory();
            List<CaseCatModel> cateList = caseCatFactory.GetList();
            foreach (CaseCatModel cate in cateList)
            {
                if (!this.cates.ContainsKey(cate.cid))
                {
                    this.cates.Add(cate.cid, cate.catname);
                }
            }
            CaseStageFactory caseStageFactory = new CaseStageFactory();
            List<CaseStageModel> stageList = caseStageFactory.GetList();
            foreach (CaseStageModel stage in stageList)
            {
                if (!this.stages.ContainsKey(stage.sid))
                {
                    this.stages.Add(stage.sid, stage.stagename);
                }
            }
            ClientRoleFactory clientRoleFactory = new ClientRoleFactory();
            List<ClientRoleModel> roleList = clientRoleFactory.GetList();
            foreach (ClientRoleModel role in roleList)
            {
                if (!this.roles.ContainsKey(role.rid))
                {
                    this.roles.Add(role.rid, role.rolename);
                }
            }
        }

        /// <summary>
        /// Returns the lawyer name for an id, or "" when the id is unknown.
        /// </summary>
        public string GetLawyerName(int lid)
        {
            if (this.lawyers.ContainsKey(lid))
            {
                return this.lawyers[lid];
            }
            return "";
        }

        /// <summary>
        /// States 0 and 2 are wrapped in a red span for the template; an unknown id gives "".
        /// </summary>
        public string GetStateName(int sid)
        {
            if (this.states.ContainsKey(sid))
            {
                if (sid == 0 || sid == 2)
                {
                    return "<span class=\"text-red\">" + this.states[sid] + "</span>";
                }
                return this.states[sid];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Same lookup as the lawyer name, with "" for an unknown stage id; the category and role
        /// helpers below follow it.
        /// </summary>
        public string GetStageName(int sid)
        {
            if (this.stages.ContainsKey(sid))
            {
                return this.stages[sid];
            }
            return "";
        }

        public string GetCateName(int cid)
        {
            if (this.cates.ContainsKey(cid))
            {
                return this.cates[cid];
            }
            return "";
        }

        public string GetRoleName(int rid)
        {
            if (this.roles.ContainsKey(rid))
            {
                return this.roles[rid];
            }
            return "";
        }

        /// <summary>
        /// A clientid of 0 or less uses the name stored on the case. Otherwise the client record is
        /// read on each call and its name used, falling back to the stored name when no record is
        /// found.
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
            ClientFactory clientFactory = new ClientFactory();
            ClientModel client = clientFactory.GetById(lcm.clientid);
            if (client != null)
            {
                return client.clientname;
            }
            return lcm.clientname;
        }

        /// <summary>
        /// Builds a column-header sort link carrying only ob, ot and action. The column already
        /// sorted flips direction: with ob=cid and ot=asc the cid header gives ot=desc, and with
        /// desc or no direction it gives asc. Any other column keeps the current direction, or asc
        /// if none; for example, the brief header with ot=desc gives ob=brief&amp;ot=desc.
        /// </summary>
        public string GetThUrl(string defaultOrderBy)
        {
            string urlFormat = "?ob={0}&ot={1}&action={2}";
            string currentOrderBy = RequestHelper.GetString("ob");
            string currentOrderType = RequestHelper.GetString("ot");
            string currentAction = RequestHelper.GetString("action");
            if (defaultOrderBy == currentOrderBy)
            {
                return string.Format(urlFormat, defaultOrderBy, (currentOrderType == "asc") ? "desc" : "asc", base.Server.UrlEncode(currentAction));
            }
            return string.Format(urlFormat, defaultOrderBy, (currentOrderType == "") ? "asc" : base.Server.UrlEncode(currentOrderType), base.Server.UrlEncode(currentAction));
        }

        /// <summary>
        /// Lets the template read a request value by name.
        /// </summary>
        public string GetRH(string args)
        {
            return RequestHelper.GetString(args);
        }
    }
}
