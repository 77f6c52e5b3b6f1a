/*
 * Shows the upload form for the shared-document folder in sdid after checking that the caller is
 * at Lawyer level; sdid defaults to 0, the top level.
 */
using System;
using System.Web.UI;
using LawOA.Core;


namespace LawOA.Web.lawoa
{
    public class sharedocupload : BasePage
    {
        public ShareDocModel pageInfo;
        ShareDocFactory fac = new ShareDocFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
            }
        }
        public int sdid { get
            {
                return RequestHelper.GetInt("sdid", 0);
            }
        }

    }
}
