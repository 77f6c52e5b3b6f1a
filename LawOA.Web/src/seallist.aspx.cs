/*
 * Lists seal-use requests a page at a time and also serves two commands chosen by t: del removes a
 * request with its uploaded files, and tgsp marks one approved. Otherwise the c value picks a
 * filter: own requests, one of three approval states, ones the caller approved or rejected, or a
 * Partner-only usage search. That filter becomes the where clause for SealFactory.GetList.
 * LoadLawyers fills a lid-to-username map that GetLawyerName reads while the page renders, and
 * GetTopNavHtml builds the filter buttons according to the caller's level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using LawOA.Core;


namespace LawOA.Web.lawoa
{
    public class seallist : BasePage
    {
        public List<SealModel> sealList = new List<SealModel>();
        public string PagerHtml = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lm = Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                // p defaults to 1, and each page holds 20 rows.
                int pageindex = RequestHelper.GetInt("p", 1);
                int pagesize = 20;
                int recordCount = 0;
                string strWhere = "";
                string order = "";
                // Pager URL template; filter values are appended to it below so that moving
                // between pages keeps the same filter.
                string url = "?p={0}";
                string t = RequestHelper.GetString("t");

                if (t == "del")
                {
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int sid = RequestHelper.GetInt("sid", 0);
                        SealModel tt = fac.GetById(sid);
                        if (tt == null)
                        {
                            Response.Redirect("seallist.aspx");
                        }
                        // Age is measured from createtime, so a request created 31 days ago gives
                        // TotalDays of about 31.
                        TimeSpan ts1 = DateTime.Now - tt.createtime;

                        // Only approved requests older than 30 days are protected. An approval 31
                        // days old is refused, while one 10 days old, or any pending or rejected
                        // request, is deleted.
                        if(tt.approved == 1 && ts1.TotalDays > 30)
                        {
                            UtilHelper.OutputJsTip(Page, "此印章已审批且超过30天，为避免误操作导致数据丢失，系统禁止删除！", "seallist.aspx");
                        }else
                        {
                            // Each attached file is removed from disk before its row, and the seal
                            // row itself is deleted only after all of its files.
                            foreach (var item in sffac.GetBySid(sid))
                            {
                                string mappath = base.Server.MapPath(item.filepath);
                                System.IO.File.Delete(mappath);
                                sffac.Delete(item.fid);
                            }
                            fac.Delete(sid);
                            UtilHelper.OutputJsTip(Page, "已删除印章！", "seallist.aspx");
                        }
                    }
                    else
                    {
                        UtilHelper.OutputJsTip(Page, "您没有权限删除印章！", "seallist.aspx");
                    }
                }
                else if(t== "tgsp")
                {                    
                    if (loginLawyer.userlevel >= UserLevelType.Partner)
                    {
                        int sid = RequestHelper.GetInt("sid", 0);
                        SealModel tt = fac.GetById(sid);
                        // Approves directly, without a comment, recording the same approved,
                        // approvedtime and approverid fields that sealyesno sets.
                        tt.approved = 1;
                        tt.approvedtime = DateTime.Now;
                        tt.approverid = loginLawyer.lid;
                        fac.Update(tt);
                    }
                    // The redirect runs whatever the caller's level, so a caller below Partner
                    // returns to the list with nothing changed.
                    Response.Redirect("seallist.aspx");
                }
                else
                {
                    string c= RequestHelper.GetString("c");
                    url = url + "&c="+c;
                    // In the three status views, Lawyer level and below see only their own
                    // requests, while higher levels see everyone's.
                    switch (c)
                    {
                        // dsp, ysp and yfp differ only in the approved value they match: 0, 1 and
                        // 2.
                        case "dsp":
                            if (loginLawyer.userlevel <= UserLevelType.Lawyer)
                                strWhere = "approved=0 and applicantlawyerid=" + loginLawyer.lid;
                            else
                                strWhere = "approved=0";
                            break;
                        case "ysp":
                            if (loginLawyer.userlevel <= UserLevelType.Lawyer)
                                strWhere = "approved=1 and applicantlawyerid=" + loginLawyer.lid;
                            else
                                strWhere = "approved=1";
                            break;
                        case "yfp":
                            if (loginLawyer.userlevel <= UserLevelType.Lawyer)
                                strWhere = "approved=2 and applicantlawyerid=" + loginLawyer.lid;
                            else
                                strWhere = "approved=2";
                            break;
                        case "sygl":
                            // Below Partner, sygl jumps to the default own-requests filter.
                            if (loginLawyer.userlevel < UserLevelType.Partner)
                                goto default;
                            strWhere = "";
                            //印章使用统计处理
                            int lid = RequestHelper.GetInt("lawyerid",0);
                            // The cate value passes through CheckSealCat before it is put into the
                            // where clause and the pager URL.
                            string sealcate = CheckSealCat(RequestHelper.GetString("cate"));
                            // lawyerid and cate are carried in the pager URL, with cate
                            // URL-encoded, so later pages keep the same search.
                            url = url + "&lawyerid=" + lid + "&cate=" + Server.UrlEncode(sealcate);
                            // Both filters are optional. With neither, strWhere stays empty and
                            // every request is listed; with lid 5 and a category, both conditions
                            // are joined with and.
                            if (lid >0)
                            {
                                strWhere = "applicantlawyerid=" + lid;
                            }
                            if (sealcate != "")
                            {
                                if (strWhere != "")
                                    strWhere = strWhere + " and sealcate='" + sealcate + "'";
                                else
                                    strWhere = "sealcate='" + sealcate + "'";
                            }
                            break;
                        // wtg and wfj match rows whose approverid is the caller, with approved 1
                        // and 2 respectively.
                        case "wtg":
                            strWhere = "approved=1 and approverid=" + loginLawyer.lid;
                            break;
                        case "wfj":
                            strWhere = "approved=2 and approverid=" + loginLawyer.lid;
                            break;
                        // An empty or unrecognised c lists only the caller's own requests.
                        default:
                            strWhere = "applicantlawyerid=" + loginLawyer.lid;
                            break;

                    }
                }
                // recordCount comes back through ref and gives the pager its total.
                sealList = fac.GetList(strWhere, order, pageindex, pagesize, ref recordCount);
                PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 个印章使用申请", recordCount, pagesize, pageindex, url);

                // Must run before rendering, because GetLawyerName only reads the map filled here.
                LoadLawyers();
            }
        }

        /// <summary>
        /// Field initialisers run when the page instance is built, so these are ready when
        /// Page_Load runs even though they are declared after it.
        /// </summary>
        SealFactory fac = new SealFactory();
        SealFileFactory sffac = new SealFileFactory();

        private Dictionary<int, string> lawyers = new Dictionary<int, string>();
        private void LoadLawyers()
        {
            LawyerFactory fac = new LawyerFactory();
            List<LawyerModel> lms = fac.GetList();
            foreach (LawyerModel lm in lms)
            {
                // A duplicate lid keeps the first username seen instead of making Add throw.
                if (!lawyers.ContainsKey(lm.lid))
                {
                    lawyers.Add(lm.lid, lm.username);
                }
            }
        }

        public string GetLawyerName(int lid)
        {
            // Ids not in the map, such as 0, give an empty string.
            if (lawyers.ContainsKey(lid))
                return lawyers[lid];
            return "";
        }

        public string GetTopNavHtml()
        {
            string c = RequestHelper.GetString("c");
            StringBuilder sb = new StringBuilder();
            // The button whose c matches the request gets btn-info; this first button corresponds
            // to an empty c.
            sb.AppendLine(string.Format("<a href=\"seallist.aspx\" class=\"btn {0}\">本人使用情况</a>", c == "" ? "btn-info" : "btn-default"));
            sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=dsp\" class=\"btn {0}\">待审批印章</a>", c == "dsp" ? "btn-info" : "btn-default"));
            sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=ysp\" class=\"btn {0}\">已审批印章</a>", c == "ysp" ? "btn-info" : "btn-default"));
            sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=yfp\" class=\"btn {0}\">已否批印章</a>", c == "yfp" ? "btn-info" : "btn-default"));

            // The three extra buttons appear only at Partner level and above, matching the level
            // check on sygl in Page_Load.
            if(loginLawyer.userlevel >=UserLevelType.Partner)
            {
                sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=wtg\" class=\"btn {0}\">我通过的印章</a>", c == "wtg" ? "btn-info" : "btn-default"));
                sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=wfj\" class=\"btn {0}\">我否决的印章</a>", c == "wfj" ? "btn-info" : "btn-default"));
                sb.AppendLine(string.Format("<a href=\"seallist.aspx?c=sygl\" class=\"btn {0}\">印章使用管理</a>", c == "sygl" ? "btn-info" : "btn-default"));
            }
            return sb.ToString();
        }

        public string GetRH(string args)
        {
            return RequestHelper.GetString(args);
        }

    }
}
