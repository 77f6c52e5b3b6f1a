/*
 * Lists announcements a page at a time after Security.CheckRedirect at UserLevelType.Lawyer,
 * handles a t=del request, and supplies helpers the page markup calls. Page_Load fills announList
 * and PagerHtml. It also calls LoadLawyers to fill the lid-to-name map that GetLawyerName reads,
 * so that lookup returns names only on a first-load request.
 */
using System;
using System.Collections.Generic;
using LawOA.Core;
using System.Text;

namespace LawOA.Web.lawoa
{
public class AnnouncementList : BasePage
{
    private AnnouncementFactory fac = new AnnouncementFactory();
    private Dictionary<int, string> lawyers = new Dictionary<int, string>();
    public List<AnnouncementModel> announList = new List<AnnouncementModel>();
    public string PagerHtml = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        Security.CheckRedirect(UserLevelType.Lawyer,ref loginLawyer);
        if (!Page.IsPostBack)
        {
            int page = RequestHelper.GetInt("p", 1);
            int pageSize = 20;
            int totalCount = 0;
            string where = "";
            // Lower topnum values come first, and within equal topnum the higher aid comes first.
            string orderby = "topnum asc,aid desc";
            string pageUrl = "?p={0}";

            // The delete runs before GetList, so the page fetched below is read after the removal.
            if (RequestHelper.GetString("t") == "del")
            {
                int aid = RequestHelper.GetInt("aid", 0);
                fac.Delete(aid);

                UtilHelper.OutputJsTip(Page, "已成功删除通知公告！", "announcementlist.aspx");
            }
            announList = fac.GetList(where, orderby, page, pageSize, ref totalCount);

            PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 个通知公告", totalCount, pageSize, page, pageUrl);

            this.LoadLawyers();
        }
    }
    private void LoadLawyers()
    {
        LawyerFactory lawFac = new LawyerFactory();
        List<LawyerModel> lawList = lawFac.GetList();
        foreach (var law in lawList)
        {
            // When two lawyers share a lid, the first one in list order keeps its name.
            if (!lawyers.ContainsKey(law.lid))
            {
                lawyers.Add(law.lid,law.username);
            }
        }
    }
    public string GetLawyerName(int lid)
    {
        if (lawyers.ContainsKey(lid))
        {
            return lawyers[lid];
        }
        else
        {
            return "";
        }
    }
    public string GetTopNavHtml()
    {
        StringBuilder sb = new StringBuilder();
        // Only users at Partner level or above get the add button; everyone else gets an empty
        // string.
        if (loginLawyer.userlevel >= UserLevelType.Partner)
        {
            sb.AppendLine("<a href=\"announcementedit.aspx?t=add\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 发布通知公告</a>");
        }
        return sb.ToString();
    }
}
}
