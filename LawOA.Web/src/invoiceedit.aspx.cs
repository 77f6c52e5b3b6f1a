/*
 * Backs the invoice request add/edit page. The query value t chooses add or edit, and action=save
 * writes the submitted form. On first load, edit mode loads the record by iid and redirects users
 * below Partner unless they own it. SavePost then runs in the same request after those checks.
 * Saving validates the amount, refuses changes to issued invoices for users below Partner, and
 * reports the result with a JavaScript alert that redirects.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class invoiceedit :BasePage
    {
        public InvoiceModel pageInfo;
        /// <summary>
        /// Holds the raw t value; pageid stays empty in add mode.
        /// </summary>
        public string paget = "";
        public string pageid = "";
        InvoiceFactory fac = new InvoiceFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");

                paget = t;

                if (t == "add")
                {
                    pageInfo = new InvoiceModel();
                }
                else if (t == "edit")
                {
                    int iid = RequestHelper.GetInt("iid", 0);
                    pageid = iid.ToString();
                    pageInfo = fac.GetById(iid);
                    // A missing record redirects everyone. Users below Partner may open only their
                    // own requests; Partner and above may open any.
                    if (pageInfo == null || (loginLawyer.userlevel < UserLevelType.Partner && pageInfo.lawyerid != loginLawyer.lid))
                    {
                        // Response.Redirect(string) ends the response, so SavePost below is not
                        // reached for a missing or foreign record.
                        Response.Redirect("invoicelist.aspx");
                    }
                }
                
                // Runs only after the checks above; with no action=save it does nothing.
                SavePost(action, t);
            }
        }

        void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")//开票
                {
                    var mdata = new InvoiceModel();
                    // The owner is always the logged-in user, never a form value.
                    mdata.lawyerid = loginLawyer.lid;
                    mdata.purpose = RequestHelper.GetString("purpose");
                    // A non-numeric amount stops the save before anything is written.
                    if (!decimal.TryParse(RequestHelper.GetString("moneycount"), out decimal moneycount))
                    {
                        UtilHelper.OutputJsTip(this.Page, "请输入正确的金额！", "");
                        return;
                    }
                    mdata.moneycount = moneycount;
                    mdata.icate = RequestHelper.GetString("icate");

                    mdata.title = RequestHelper.GetString("title");
                    mdata.taxpayernumber = RequestHelper.GetString("taxpayernumber");
                    mdata.bankofdeposit = RequestHelper.GetString("bankofdeposit");
                    mdata.bankaccount = RequestHelper.GetString("bankaccount");
                    mdata.address = RequestHelper.GetString("address");
                    mdata.tel = RequestHelper.GetString("tel");
                    mdata.remark = RequestHelper.GetString("remark");                    

                    fac.Insert(mdata);

                    UtilHelper.OutputJsTip(this.Page, "发票开票申请成功！", "invoicelist.aspx");

                }
                else if (t == "edit")//编辑
                {
                    // The record is fetched again by iid here instead of reusing pageInfo.
                    int iid = RequestHelper.GetInt("iid", 0);
                    var dbmodel = fac.GetById(iid);
                    // opened==1 marks an issued invoice. Users below Partner cannot change it;
                    // Partner and above still can.
                    if (loginLawyer.userlevel < UserLevelType.Partner && dbmodel.opened == 1)
                    {
                        UtilHelper.OutputJsTip(this.Page, "此申请已开发票，数据需留档保存，禁止修改！", "invoicelist.aspx");
                        return;
                    }
                    if (!decimal.TryParse(RequestHelper.GetString("moneycount"), out decimal moneycount))
                    {
                        UtilHelper.OutputJsTip(this.Page, "请输入正确的金额！", "");
                        return;
                    }
                    // Every listed field is overwritten from the form, while lawyerid and the
                    // opened fields keep their stored values.
                    dbmodel.purpose = RequestHelper.GetString("purpose");
                    dbmodel.moneycount = moneycount;
                    dbmodel.icate = RequestHelper.GetString("icate");

                    dbmodel.title = RequestHelper.GetString("title");
                    dbmodel.taxpayernumber = RequestHelper.GetString("taxpayernumber");
                    dbmodel.bankofdeposit = RequestHelper.GetString("bankofdeposit");
                    dbmodel.bankaccount = RequestHelper.GetString("bankaccount");
                    dbmodel.address = RequestHelper.GetString("address");
                    dbmodel.tel = RequestHelper.GetString("tel");
                    dbmodel.remark = RequestHelper.GetString("remark");                    

                    fac.Update(dbmodel);

                    UtilHelper.OutputJsTip(this.Page, "发票开票申请修改成功！", "invoicelist.aspx");

                }
            }
        }
        
    }
}
