/*
 * Add and edit page for lawyer accounts, open to Partner level and above. The query value t picks
 * the mode. On first load, add mode stops once any account with userlevel other than 99 exists,
 * and edit mode loads the account by lid. SavePost then runs in the same request. When action is
 * save, it copies the form into a new or reloaded LawyerModel, stores the password through
 * UtilHelper.MD5, and redirects to lawyerlist.aspx.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class layeredit : BasePage
    {
        public LawyerModel pageInfo;
        public string paget = "";
        public string pageid = "";
        LawyerFactory fac = new LawyerFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Partner,ref loginLawyer);

            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                paget = t;

                if (t == "add")
                {
                    pageInfo = new LawyerModel();
                    // Counts the existing accounts whose userlevel is not 99. With one or more,
                    // adding is refused, and the return also skips SavePost, so an add-mode save
                    // is not written.
                    if (fac.GetList("userlevel<>99", "").Count >= 1)
                    {
                        UtilHelper.OutputJsTip(this.Page, "未授权版最多只可拥有一个账号！", "lawyerlist.aspx");
                        return;
                    }
                }
                else if (t == "edit")
                {
                    int lid = RequestHelper.GetInt("lid", 0);
                    pageid = lid.ToString();
                    pageInfo = fac.GetById(lid);
                }
                
                SavePost(action, t);
            }
        }

        void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    var mdata = new LawyerModel();
                    mdata.username = RequestHelper.GetString("username");
                    mdata.userpassword = UtilHelper.MD5(RequestHelper.GetString("userpassword"));
                    mdata.qywxid = RequestHelper.GetString("qywxid");
                    // Falls back to UserLevelType.Lawyer, the default passed to GetInt.
                    mdata.userlevel = RequestHelper.GetInt("userlevel",UserLevelType.Lawyer);
                    mdata.idcardno = RequestHelper.GetString("idcardno");
                    mdata.qualificationid =RequestHelper.GetString("qualificationid");
                    mdata.certifiedid = RequestHelper.GetString("certifiedid");
                    mdata.address = RequestHelper.GetString("address");
                    mdata.tel = RequestHelper.GetString("tel");
                    mdata.mobile = RequestHelper.GetString("mobile");
                    mdata.email = RequestHelper.GetString("email");
                    mdata.starttime = UtilHelper.TryParseDateTime(RequestHelper.GetString("starttime"));
                    mdata.endtime = UtilHelper.TryParseDateTime(RequestHelper.GetString("endtime"));
                    // bool.Parse accepts only "true" or "false" (case-insensitive, surrounding
                    // whitespace allowed). Any other text, including an empty string, throws
                    // FormatException.
                    mdata.leavepost = bool.Parse(RequestHelper.GetString("leavepost"));
                    mdata.intro = RequestHelper.GetString("intro");
                    mdata.remark = RequestHelper.GetString("remark");

                    fac.Insert(mdata);

                    Response.Redirect("lawyerlist.aspx");

                }
                else if (t == "edit")
                {
                    int lid = RequestHelper.GetInt("lid", 0);
                    var dbmodel = fac.GetById(lid);
                    dbmodel.username = RequestHelper.GetString("username");
                    // An empty password field keeps the stored hash, so editing other details does
                    // not change the password.
                    string tmpupwd = RequestHelper.GetString("userpassword");
                    if(!string.IsNullOrEmpty(tmpupwd))
                    {
                        dbmodel.userpassword = UtilHelper.MD5(tmpupwd);
                    }
                    dbmodel.qywxid = RequestHelper.GetString("qywxid");
                    // Unlike the password, userlevel is always overwritten, so an absent field
                    // sets the account to Lawyer.
                    dbmodel.userlevel = RequestHelper.GetInt("userlevel", UserLevelType.Lawyer);
                    dbmodel.idcardno = RequestHelper.GetString("idcardno");
                    dbmodel.qualificationid = RequestHelper.GetString("qualificationid");
                    dbmodel.certifiedid = RequestHelper.GetString("certifiedid");
                    dbmodel.address = RequestHelper.GetString("address");
                    dbmodel.tel = RequestHelper.GetString("tel");
                    dbmodel.mobile = RequestHelper.GetString("mobile");
                    dbmodel.email = RequestHelper.GetString("email");
                    dbmodel.starttime = UtilHelper.TryParseDateTime(RequestHelper.GetString("starttime"));
                    dbmodel.endtime = UtilHelper.TryParseDateTime(RequestHelper.GetString("endtime"));
                    dbmodel.leavepost = bool.Parse(RequestHelper.GetString("leavepost"));
                    dbmodel.intro = RequestHelper.GetString("intro");
                    dbmodel.remark = RequestHelper.GetString("remark");

                    fac.Update(dbmodel);

                    Response.Redirect("lawyerlist.aspx");

                }
            }
        }
        
    }
}
