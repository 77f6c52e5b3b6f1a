/*
 * Loads one client by the cid query value on the first GET, after the lawyer-level check, into
 * clientInfo for the markup to display; clientInfo starts as an empty model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class clientview : BasePage
    {
        public ClientModel clientInfo = new ClientModel();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int cid = RequestHelper.GetInt("cid", 0);
                ClientFactory fac = new ClientFactory();
                clientInfo = fac.GetById(cid);
            }
        }
    }
}
