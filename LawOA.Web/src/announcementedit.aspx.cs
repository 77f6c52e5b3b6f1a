/*
 * Shows the add or edit form for an announcement and saves it. Page_Load uses a blank model for
 * t=add, or loads the row named by aid for t=edit. It then calls SavePost, which writes only when
 * action=save, inserting or updating and then sending the browser back to the list page.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using LawOA.Core; 

namespace LawOA.Web.lawoa
{
public class announcementedit :BasePage
{
    public string paget = "";
    public string pageid = "";
    private AnnouncementFactory fac = new AnnouncementFactory();
    public AnnouncementModel pageInfo;
    protected HtmlTextArea editorcontent;
    protected void Page_Load(object sender, EventArgs e)
    {
        Security.CheckRedirect(UserLevelType.Lawyer,ref loginLawyer);
        if (!Page.IsPostBack)
        {
            string t = RequestHelper.GetString("t");
            string action = RequestHelper.GetString("action");
            paget = t;
    
            if (t == "add")
            { 
                pageInfo = new AnnouncementModel();  
            }else if (t == "edit")
            {
                int aid  = RequestHelper.GetInt("aid",0);
                pageid = aid.ToString();

                pageInfo = fac.GetById(aid);
                editorcontent.Value = pageInfo.content;
            }
            // SavePost runs inside the !IsPostBack branch, so a save happens on a request that is
            // not a postback and reads its values through RequestHelper.
            this.SavePost(action, t);
        }
    }
    private void SavePost(string action, string t)
    {
        if (action == "save")
        {
            if (t == "add")
            { 
                AnnouncementModel m = new AnnouncementModel();
                m.title = RequestHelper.GetString("title");
                m.content = RequestHelper.GetString("editorcontent");
                m.lawyerid = loginLawyer.lid;
                m.topnum = RequestHelper.GetInt("topnum", 0);
                fac.Insert(m);
                UtilHelper.OutputJsTip(Page, "发布通知公告成功！", "announcementlist.aspx");               
            }else if (t == "edit")
            {
                // The edit path reloads the row and overwrites title, content, topnum and
                // lawyerid, so the editing user becomes the row's lawyerid.
                int aid = RequestHelper.GetInt("aid",0);

                AnnouncementModel m = fac.GetById(aid);
                m.title = RequestHelper.GetString("title");
                m.content = RequestHelper.GetString("editorcontent");
                m.lawyerid = loginLawyer.lid;
                m.topnum = RequestHelper.GetInt("topnum", 0);
                fac.Update(m);
                UtilHelper.OutputJsTip(Page, "编辑通知公告成功！", "announcementlist.aspx");
            }
        }
    }
}
}
