/*
 * After Security.CheckRedirect at UserLevelType.Lawyer, loads the announcement named by the aid
 * query value into the public pageInfo; aid defaults to 0 when absent.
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
public class announcementview : BasePage
{
    private AnnouncementFactory fac = new AnnouncementFactory();
    private LawyerFactory lawFac = new LawyerFactory();
    public AnnouncementModel pageInfo;
    protected void Page_Load(object sender, EventArgs e)
    {
        Security.CheckRedirect(UserLevelType.Lawyer,ref loginLawyer);
        if (!Page.IsPostBack)
        {
            int aid = RequestHelper.GetInt("aid", 0);
            pageInfo = fac.GetById(aid);

        }
    }
}
}
