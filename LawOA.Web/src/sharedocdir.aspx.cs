/*
 * Creates or renames a folder in the shared-document tree. On the first request, sdid is the
 * parent folder for t=add and the folder itself for t=edit, and pageInfo is loaded for the form.
 * On action=save, callers below Partner are turned away. Add inserts a ShareDocModel flagged
 * isdir, owned by the caller, under that parent; edit changes only filename. Both then redirect to
 * the listing of the parent folder.
 */
using System;
using System.Web.UI;
using LawOA.Core;


namespace LawOA.Web.lawoa
{
    public class sharedocdir : BasePage
    {
        public int pageid = 0;
        public int psdid = 0;
        public string paget = "";
        public ShareDocModel pageInfo;
        ShareDocFactory fac = new ShareDocFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");

                // The sdid value defaults to 0, which sharedoclist treats as the top level.
                pageid = RequestHelper.GetInt("sdid",0);

                paget = t;
                if (t == "add")
                    pageInfo = new ShareDocModel();
                else if (t == "edit")
                    pageInfo = fac.GetById(pageid);
                
                SavePost(action, t);

            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (loginLawyer.userlevel < UserLevelType.Partner)
                {
                    UtilHelper.OutputJsTip(Page, "您没有权限管理目录！", "sharedoclist.aspx");
                    return;
                }
                if (t == "add")
                {
                    ShareDocModel gg = new ShareDocModel();
                    gg.isdir = true;
                    gg.filename = RequestHelper.GetString("filename");
                    gg.lawyerid = loginLawyer.lid;
                    // sdid 0 puts the new folder at the top level, since sharedoclist lists
                    // parentsdid=0 when no sdid is given.
                    gg.parentsdid = RequestHelper.GetInt("sdid", 0);
                    fac.Insert(gg);

                    Response.Redirect("sharedoclist.aspx?sdid=" + gg.parentsdid);
                }
                else if (t == "edit")
                {
                    int sdid = RequestHelper.GetInt("sdid", 0);
                    ShareDocModel gg = fac.GetById(sdid);
                    gg.filename = RequestHelper.GetString("filename");
                    fac.Update(gg);

                    // Redirecting to the parent shows the renamed folder among its siblings.
                    Response.Redirect("sharedoclist.aspx?sdid=" + gg.parentsdid);
                }
            }
        }
    }
}
