/*
 * Loads the lawyer chosen by the lid query value for any logged-in user at Lawyer level or above.
 * lawyerInfo starts as an empty model and is replaced by GetById's result on first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class lawyerview : BasePage
    {
        public LawyerModel lawyerInfo = new LawyerModel();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                int lid = RequestHelper.GetInt("lid", 0);                
                var fac = new LawyerFactory();

                lawyerInfo = fac.GetById(lid);
            }
        }
    }
}
