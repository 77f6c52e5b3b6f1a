/*
 * Lists leave requests page by page and handles two query-string actions on the same GET: t=del
 * deletes a request and t=tgsp approves one. With no action, the c value picks the where clause
 * for VacateFactory.GetList: approved by me, rejected by me, or the default view of all requests
 * or only the user's own. After the list loads, LoadLawyers fills the id-to-name map that
 * GetLawyerName reads. GetTopNavHtml rebuilds the filter buttons from the same c value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public partial class vacatelist : BasePage
    {
        public List<VacateModel> vacateList = new List<VacateModel>();
        public string PagerHtml = "";
        VacateFactory fac = new VacateFactory();
        /// <summary>
        /// Maps lawyer id to username. LoadLawyers fills it and GetLawyerName reads it, so it holds
        /// names only after a first-request Page_Load.
        /// </summary>
        Dictionary<int, string> lawyers = new Dictionary<int, string>();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect((int)Employees_Power.LawManagement, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                int pagenumber = RequestHelper.GetInt("p", 1);
                int pagesize = 20;
                int totalcount = 0;
                string orderby = "";
                string wheresql = "";
                // The {0} slot is left unformatted for BuildAdminPager, and the c filter is
                // appended below so paging links stay in the current view.
                string url = "?p={0}";
                string t = RequestHelper.GetString("t");
                if (t == "del")
                {
                    int vid = RequestHelper.GetInt("vid", 0);
                    VacateModel _modelex = fac.GetById(vid);
                    if (_modelex == null)
                    {
                        // Redirect ends the response here, so the checks below never see a null
                        // record.
                        Response.Redirect("vacatelist.aspx");
                    }
                    // Users below DeputyDirector may delete only their own requests, while
                    // DeputyDirector and above may delete anyone's. In every case a request with
                    // approved 1 is kept.
                    if (loginLawyer.userlevel < (int)Employees_Power.DeputyDirector && _modelex.lawyerid != loginLawyer.lid)
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限删除此请假申请！", "vacatelist.aspx");
                    }
                    else if (_modelex.approved == 1)
                    {
                        UtilHelper.OutputJsTip(Page, "此请假申请已被审批通过，数据需留档保存，禁止删除！", "vacatelist.aspx");
                    }
                    else
                    {
                        fac.Delete(vid);
                        UtilHelper.OutputJsTip(Page, "已成功删除请假申请！", "vacatelist.aspx");
                    }
                }
                else if (t == "tgsp")
                {
                    // Users below DeputyDirector reach the redirect with nothing changed. Approval
                    // here stores an empty comment, while the vacateyesno form stores the typed
                    // one.
                    if (loginLawyer.userlevel >= (int)Employees_Power.DeputyDirector)
                    {
                        int vid = RequestHelper.GetInt("vid", 0);
                        VacateModel _model = fac.GetById(vid);
                        _model.approved = 1;
                        _model.approvedtime = DateTime.Now;
                        _model.approverid = loginLawyer.lid;
                        _model.approvecomment = "";
                        fac.Update(_model);
                    }
                    Response.Redirect("vacatelist.aspx");
                }
                else
                {
                    string c = RequestHelper.GetString("c");
                    url += "&c=" + c;
                    switch (c)
                    {
                        case "wtg":
                            // approved 1 means approval and 2 means rejection, the values
                            // vacateyesno writes. Both filters show only records this user
                            // decided.
                            wheresql = "approved=1 and approverid=" + loginLawyer.lid;
                            break;
                        case "wfj":
                            wheresql = "approved=2 and approverid=" + loginLawyer.lid;
                            break;
                        default:
                            // Any c other than wtg or wfj, including none, lands here.
                            // DeputyDirector and above get an empty where clause and see every
                            // request, and others see only rows whose lawyerid is their own.
                            if (loginLawyer.userlevel >= (int)Employees_Power.DeputyDirector)
                            {
                                wheresql = "";
                            }
                            else
                            {
                                wheresql = "lawyerid=" + loginLawyer.lid;
                            }
                            break;
                    }
                }

                vacateList = fac.GetList(wheresql, orderby, pagenumber, pagesize, ref totalcount);
                PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 条请假申请", totalcount, pagesize, pagenumber, url);
                LoadLawyers();
            }
        }

        private void LoadLawyers()
        {
            IList<LawyerModel> users = new LawyerFactory().GetList();
            foreach (LawyerModel user in users)
            {
                // The first username per lid wins, and later duplicates are skipped so Add never
                // throws on a repeated key.
                if (!lawyers.ContainsKey(user.lid))
                {
                    lawyers.Add(user.lid, user.username);
                }
            }
        }

        public string GetLawyerName(int lid)
        {
            // Unknown ids, and calls made before LoadLawyers has run, give an empty string.
            if (lawyers.ContainsKey(lid))
            {
                return lawyers[lid];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取请假申请的顶部导航按钮
        /// </summary>
        public string GetTopNavHtml()
        {
            string c = RequestHelper.GetString("c");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<a href=\"vacateedit.aspx?t=add\" class=\"btn btn-default\"><i class=\"fa fa-plus-circle\"></i> 请假申请</a>");
            // Only DeputyDirector and above get filter buttons. The button matching c gets
            // btn-info, and the all button is highlighted only when c is empty, so an unrecognised
            // c highlights none.
            if (loginLawyer.userlevel >= (int)Employees_Power.DeputyDirector)
            {
                sb.AppendLine(string.Format("<a href=\"vacatelist.aspx?c=wtg\" class=\"btn {0}\">我通过的请假申请</a>", (c == "wtg" ? "btn-info" : "btn-default")));
                sb.AppendLine(string.Format("<a href=\"vacatelist.aspx?c=wfj\" class=\"btn {0}\">我否决的请假申请</a>", (c == "wfj" ? "btn-info" : "btn-default")));
                sb.AppendLine(string.Format("<a href=\"vacatelist.aspx\" class=\"btn {0}\">全部请假申请</a>", (c == "" ? "btn-info" : "btn-default")));
            }
            return sb.ToString();
        }
    }
}
