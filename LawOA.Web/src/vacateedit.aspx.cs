/*
 * Adds and edits leave requests. The first request loads pageInfo for the form: a new VacateModel
 * for add, or the record named by vid for edit. When action is save, SavePost writes the posted
 * fields. Add records the caller's lid and username with the posted vcate, dates, startapm,
 * endapm, daynums and reason. Edit is refused when the record is missing, when a caller below
 * DeputyDirector does not own it, or when it is already approved; otherwise it overwrites those
 * same fields but not the owner.
 */
using System;
using System.Web.UI;
using LawOA.Core;


namespace LawOA.Web.lawoa
{
    public class vacateedit : BasePage
    {
        public string paget = "";
        public string pageid = "";
        public VacateModel pageInfo = null;
        VacateFactory fac = new VacateFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                paget = t;
                if (t == "add")
                    pageInfo = new VacateModel();
                else if (t == "edit")
                {
                    int vid = RequestHelper.GetInt("vid", 0);
                    pageid = vid.ToString();
                    pageInfo = fac.GetById(vid);
                }
                SavePost(action, t);

            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    VacateModel cm = new VacateModel();
                    cm.lawyername = loginLawyer.username;
                    cm.vcate= RequestHelper.GetString("vcate");
                    cm.lawyerid = loginLawyer.lid;
                    // A missing startdate or enddate falls back to the current time, and daynums
                    // is stored as the posted text rather than computed from the dates.
                    cm.startdate = RequestHelper.GetDateTime("startdate",DateTime.Now);
                    cm.enddate = RequestHelper.GetDateTime("enddate", DateTime.Now);
                    cm.startapm = RequestHelper.GetString("startapm");
                    cm.endapm = RequestHelper.GetString("endapm");
                    cm.daynums = RequestHelper.GetString("daynums");
                    cm.reason = RequestHelper.GetString("reason");
                    fac.Insert(cm);

                    UtilHelper.OutputJsTip(Page, "发起请假申请成功！","vacatelist.aspx");
                }
                else if (t == "edit")
                {
                    int vid = RequestHelper.GetInt("vid", 0);
                    VacateModel cm = fac.GetById(vid);
                    // The threshold here is Employees_Power.DeputyDirector cast to int; at or
                    // above it, a caller may edit anyone's request.
                    if (cm == null || (loginLawyer.userlevel < (int)Employees_Power.DeputyDirector && cm.lawyerid != loginLawyer.lid))
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限修改此请假申请！", "vacatelist.aspx");
                        return;
                    }
                    // Only approved == 1 blocks the edit, and it does so for every level; any
                    // other value lets the edit continue.
                    if (cm.approved == 1)
                    {
                        UtilHelper.OutputJsTip(Page, "此请假申请已被审批通过，数据需留档保存，禁止修改！", "vacatelist.aspx");
                        return;
                    }
                    // lawyerid and lawyername keep their stored values, so an edit by a
                    // higher-level user keeps the original owner.
                    cm.vcate = RequestHelper.GetString("vcate");
                    cm.startdate = RequestHelper.GetDateTime("startdate", DateTime.Now);
                    cm.enddate = RequestHelper.GetDateTime("enddate", DateTime.Now);
                    cm.startapm = RequestHelper.GetString("startapm");
                    cm.endapm = RequestHelper.GetString("endapm");
                    cm.daynums = RequestHelper.GetString("daynums");
                    cm.reason = RequestHelper.GetString("reason");
                    fac.Update(cm);

                    UtilHelper.OutputJsTip(Page, "编辑请假申请成功！", "vacatelist.aspx");
                }
            }
        }
    }
}
