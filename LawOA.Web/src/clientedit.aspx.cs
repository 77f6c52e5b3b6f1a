/*
 * Adds or edits a client record. Page_Load reads t (add or edit). For edit it loads the client by
 * cid into pageInfo, and it keeps t and cid in paget and pageid for the markup. SavePost then runs
 * in the same request and writes only when action is save. The add branch builds and inserts a new
 * model, the edit branch reloads the stored record and updates it, and both end with a script tip
 * pointing to the client list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class clientedit : BasePage
    {
        public ClientModel pageInfo;
        public string paget = "";
        public string pageid = "";
        private ClientFactory fac = new ClientFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");
                string t = RequestHelper.GetString("t");
                paget = t;
                // When t is neither add nor edit, pageInfo stays null.
                if (t == "add")
                {
                    pageInfo = new ClientModel();
                }
                else if (t == "edit")
                {
                    int cid = RequestHelper.GetInt("cid", 0);
                    pageid = cid.ToString();
                    pageInfo = fac.GetById(cid);
                }
                SavePost(action, t);
            }
        }
        /// <summary>
        /// Copies the same ten form fields in both branches, so a field added to one must be added
        /// to the other.
        /// </summary>
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    var info = new ClientModel();
                    info.clientname = RequestHelper.GetString("clientname");
                    info.clientlinkman = RequestHelper.GetString("clientlinkman");
                    info.legalrepresentative = RequestHelper.GetString("legalrepresentative");
                    info.address = RequestHelper.GetString("address");
                    info.tel = RequestHelper.GetString("tel");
                    info.mobilelegalrepresentative = RequestHelper.GetString("mobilelegalrepresentative");
                    info.mobilelinkman = RequestHelper.GetString("mobilelinkman");
                    info.fax = RequestHelper.GetString("fax");
                    info.email = RequestHelper.GetString("email");
                    info.remark = RequestHelper.GetString("remark");
                    // Creator is set only on insert, from the logged-in username; the edit branch
                    // leaves it unchanged.
                    info.creator = loginLawyer.username;
                    fac.Insert(info);
                    UtilHelper.OutputJsTip(Page, "新增客户成功！", "clientlist.aspx");
                    return;
                }
                else if (t == "edit")
                {
                    int cid = RequestHelper.GetInt("cid", 0);
                    // Reloads the record by the posted cid instead of reusing pageInfo, so fields
                    // not on the form keep their stored values.
                    var info = fac.GetById(cid);
                    info.clientname = RequestHelper.GetString("clientname");
                    info.clientlinkman = RequestHelper.GetString("clientlinkman");
                    info.legalrepresentative = RequestHelper.GetString("legalrepresentative");
                    info.address = RequestHelper.GetString("address");
                    info.tel = RequestHelper.GetString("tel");
                    info.mobilelegalrepresentative = RequestHelper.GetString("mobilelegalrepresentative");
                    info.mobilelinkman = RequestHelper.GetString("mobilelinkman");
                    info.fax = RequestHelper.GetString("fax");
                    info.email = RequestHelper.GetString("email");
                    info.remark = RequestHelper.GetString("remark");
                    fac.Update(info);
                    UtilHelper.OutputJsTip(Page, "修改客户成功！", "clientlist.aspx");
                }
            }
        }
    }
}
