/*
 * Approves or rejects a seal-use request for callers at Partner level or above. The first request
 * loads the record by sid into pageInfo for the form. When action is save, SavePost reloads the
 * record and stores the posted approvecomment. It sets approved to 2 for t=no or 1 for t=yes,
 * stamps approvedtime and approverid with the current time and caller, saves, and returns to
 * seallist.aspx.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class sealyesno:BasePage
    {
        public string paget = "";
        public string pageid = "";
        public SealModel pageInfo = null;
        SealFactory fac = new SealFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Partner is the minimum level passed to CheckRedirect here, unlike the Lawyer level
            // used by the other seal pages.
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Partner, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                paget = t;

                int sid = RequestHelper.GetInt("sid", 0);
                pageid = sid.ToString();
                pageInfo = fac.GetById(sid);

                SavePost(action, t);

            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                // The two branches differ only in the approved value, 2 here and 1 below, which
                // are the values seallist filters on.
                if (t == "no")
                {
                    int sid = RequestHelper.GetInt("sid", 0);
                    SealModel cm = fac.GetById(sid);
                    cm.approvecomment= RequestHelper.GetString("approvecomment");
                    cm.approved = 2;
                    cm.approvedtime = DateTime.Now;
                    cm.approverid = loginLawyer.lid;
                    fac.Update(cm);
                    Response.Redirect("seallist.aspx");
                }
                else if(t == "yes")
                {
                    int sid = RequestHelper.GetInt("sid", 0);
                    SealModel cm = fac.GetById(sid);
                    cm.approvecomment = RequestHelper.GetString("approvecomment");
                    cm.approved = 1;
                    cm.approvedtime = DateTime.Now;
                    cm.approverid = loginLawyer.lid;
                    fac.Update(cm);
                    Response.Redirect("seallist.aspx");
                }
            }
        }
    }
}
