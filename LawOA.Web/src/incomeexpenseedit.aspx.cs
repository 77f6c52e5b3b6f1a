/*
 * Adds or edits an income or expense record; ietype from the query selects which, with 1 meaning
 * income and any other value expense in the messages. Page_Load loads the form model, then
 * SavePost runs in the same request and writes only when action is save. An add inserts a new
 * record owned by the logged-in lawyer; an edit first checks permission and then updates. Both
 * redirect to the list for the same ietype.
 */
using System;
using System.Text;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class incomeexpenseedit : BasePage
    {
        public IncomeExpenseModel pageInfo;
        public string paget = "";
        public string pageid = "";
        /// <summary>
        /// Defaults to 1 (income). It is also written into the saved record, so an edit can change
        /// a record's type.
        /// </summary>
        public int ietype = 1;
        private IncomeExpenseFactory fac = new IncomeExpenseFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                ietype = RequestHelper.GetInt("ietype",1);
                paget = t;
                if (t == "add")
                {
                    pageInfo = new IncomeExpenseModel();
                }
                else if (t == "edit")
                {
                    int ieid = RequestHelper.GetInt("ieid", 0);
                    pageid = ieid.ToString();
                    pageInfo = fac.GetById(ieid);
                }
                SavePost(action, t);
            }
        }
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    var info = new IncomeExpenseModel();
                    info.caseid = RequestHelper.GetInt("caseid", 0);
                    info.clientid = RequestHelper.GetInt("clientid", 0);
                    info.iecate = RequestHelper.GetString("iecate");
                    info.iemode = RequestHelper.GetString("iemode");
                    info.ietype = ietype;
                    info.lawyerid = loginLawyer.lid;
                    // The amount is parsed with the current culture. Text that does not parse
                    // stops the save with a tip and an empty redirect target, and nothing is
                    // inserted.
                    if (!decimal.TryParse(RequestHelper.GetString("moneycount"), out decimal moneycount))
                    {
                        UtilHelper.OutputJsTip(Page, "请输入正确的金额！", "");
                        return;
                    }
                    info.moneycount = moneycount;
                    info.remark = RequestHelper.GetString("remark");
                    fac.Insert(info);
                    UtilHelper.OutputJsTip(Page, string.Format("新增{0}成功！", ietype == 1 ? "收入" : "支出"), "incomeexpenselist.aspx?ietype=" + ietype);
                    return;
                }
                else if (t == "edit")
                {
                    int ieid = RequestHelper.GetInt("ieid", 0);
                    var info = fac.GetById(ieid);
                    // Below Partner, a user may edit only records they own (lawyerid equals their
                    // lid) that are not yet verified (verify is not 1); Partner and above may edit
                    // any existing record. A missing record is refused for everyone.
                    if (info == null || (loginLawyer.userlevel < UserLevelType.Partner && (info.lawyerid != loginLawyer.lid || info.verify == 1)))
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限修改此信息！", "incomeexpenselist.aspx?ietype=" + ietype);
                        return;
                    }
                    // lawyerid is not reassigned, so an edit by a partner keeps the original
                    // owner.
                    info.caseid = RequestHelper.GetInt("caseid", 0);
                    info.clientid = RequestHelper.GetInt("clientid", 0);
                    info.iecate = RequestHelper.GetString("iecate");
                    info.iemode = RequestHelper.GetString("iemode");
                    info.ietype = ietype;
                    if (!decimal.TryParse(RequestHelper.GetString("moneycount"), out decimal moneycount))
                    {
                        UtilHelper.OutputJsTip(Page, "请输入正确的金额！", "");
                        return;
                    }
                    info.moneycount = moneycount;
                    info.remark = RequestHelper.GetString("remark");
                    fac.Update(info);
                    UtilHelper.OutputJsTip(Page, string.Format("修改{0}成功！", ietype == 1 ? "收入" : "支出"), "incomeexpenselist.aspx?ietype=" + ietype);
                }
            }
        }
    }
}
