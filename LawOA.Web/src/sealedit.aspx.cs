/*
 * Adds or edits a seal-use request. The first request loads pageInfo for the form: a blank
 * SealModel for add, or the stored record for edit. When action is save, SavePost then writes the
 * posted title, remark and sealcate. Add makes the caller the applicant and opens sealdoc.aspx
 * with the new id. Edit needs an existing, unapproved record owned by the caller, unless the
 * caller is Partner level or above.
 */
using System;
using System.Web.UI;
using LawOA.Core;


namespace LawOA.Web.lawoa
{
    public class sealedit : BasePage
    {
        /// <summary>
        /// Copied from the t query value and public so the page markup can read the current mode.
        /// </summary>
        public string paget = "";
        public string pageid = "";
        public SealModel pageInfo = null;
        SealFactory fac = new SealFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                paget = t;
                if (t == "add")
                    pageInfo = new SealModel();
                else if (t == "edit")
                {
                    // sid falls back to 0 when the request carries no sid, and pageInfo is then
                    // whatever GetById returns for 0.
                    int sid = RequestHelper.GetInt("sid", 0);
                    pageid = sid.ToString();
                    pageInfo = fac.GetById(sid);
                }
                // SavePost only runs inside the !IsPostBack branch, so a save must arrive as a
                // fresh request carrying action=save.
                SavePost(action, t);

            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    SealModel cm = new SealModel();
                    cm.title = RequestHelper.GetString("title");
                    cm.remark = RequestHelper.GetString("remark");
                    cm.applicantlawyerid = loginLawyer.lid;
                    cm.sealcate = RequestHelper.GetString("sealcate");
                    int sid = fac.Insert(cm);

                    UtilHelper.OutputJsTip(Page, "新增印章申请成功！", "sealdoc.aspx?sid="+sid);
                }
                else if (t == "edit")
                {
                    SealModel cm = fac.GetById(RequestHelper.GetInt("sid", 0));
                    // approved 0 is the only editable state; sealyesno and seallist set 1 for
                    // approval and 2 for rejection.
                    if (cm == null || cm.approved != 0 || (cm.applicantlawyerid != loginLawyer.lid && loginLawyer.userlevel < UserLevelType.Partner))
                    {
                        UtilHelper.OutputJsTip(Page, "只能修改本人未审批的印章申请！", "seallist.aspx");
                        return;
                    }
                    cm.title = RequestHelper.GetString("title");
                    cm.remark = RequestHelper.GetString("remark");
                    cm.sealcate = RequestHelper.GetString("sealcate");
                    fac.Update(cm);

                    UtilHelper.OutputJsTip(Page, "编辑印章申请成功！", "sealdoc.aspx?sid=" + cm.sid);
                }
            }
        }
    }
}
