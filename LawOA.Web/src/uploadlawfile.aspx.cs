/*
 * Checks that the caller is at Lawyer level or above and exposes the catid query value, 0 when
 * absent, for the page markup; it does no other work.
 */
using LawOA.Core;
using System;
using System.Web.UI;

namespace LawOA.Web.lawoa{
 
    public class uploadlawfile : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
            }
        }
        public int catid { get
            {
                return RequestHelper.GetInt("catid", 0);
            }
        }
    }
}
