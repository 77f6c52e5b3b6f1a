/*
 * Supplies a base ASP.NET page that the site's pages can inherit to turn stored values into
 * display text and HTML fragments. Most helpers build `<option>` lists as strings: they mark the
 * entry whose id or text equals a given value with `selected='selected'`, and they HTML-encode
 * names read either from factories or from pipe-separated lists in the shared `OAConfig` object.
 * The lookups by id create a new factory on each call and return an empty string when no record
 * comes back. `OutputLeftMenu` and its level checks read `loginLawyer`, which must be assigned
 * before the menu is rendered or the menu comes out empty. `BuildSerialnumber` keeps a yearly
 * counter per case kind under a lock, and `UploadCaseFiles` stores posted files in a per-year
 * folder.
 */
using System;
using LawOA.Core;

using System.Text;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;


namespace LawOA.Core
{

    /// <summary>
    /// Base class for pages; holds the loaded configuration and the signed-in lawyer that the
    /// rendering helpers below depend on.
    /// </summary>
    public class BasePage:Page
    {
        /// <summary>
        /// Initialised once for each page instance; supplies the select year range, the serial
        /// prefix and the pipe-separated category lists (seal, income, expense, payment mode,
        /// leave, invoice) used by the option builders.
        /// </summary>
        public ConfigModel OAConfig = ConfigHelper.Instance();
        /// <summary>
        /// Left null by this class; OutputLeftMenu returns an empty string while it is null, and
        /// every menu permission check reads its userlevel.
        /// </summary>
        public LawyerModel loginLawyer;
        /// <summary>
        /// Maps a level constant to its display label by exact equality; a level that matches none
        /// of the three constants yields an empty string.
        /// </summary>
        public string LawyerLevelView(int level)
        {
            if (level == UserLevelType.Lawyer)
            {
                return "律师";
            }
            else if (level == UserLevelType.Partner)
            {
                return "合伙人";
            }
            else if (level == UserLevelType.Administrater)
            {
                return "管理员";
            }
            else
            { 
                return "";
            }
        }

        #region 页面输出内容


        /// <summary>
        /// 输出数据日期
        /// </summary>
        /// <param name="dt">DateTime值</param>
        /// <param name="format">格式化字符串</param>
        /// <returns></returns>
        public string EchoDateTime(DateTime dt,string format)
        {
            // Only the year is compared, so any date in the same year as UtilHelper.MinDateTime
            // counts as "no date" and renders as an empty string.
            if (dt.Year == UtilHelper.MinDateTime.Year)
            {
                return string.Empty;
            }
            return dt.ToString(format);
        }

        /// <summary>
        /// 输出年月日时的选项
        /// </summary>
        /// <param name="cat">类别year/month/day/hour</param>
        /// <param name="sel">已选择项</param>
        /// <returns></returns>
        public string EchoOptions(string cat, int sel)
        {
            // The defaults 0 to 59 stay in force for any cat other than year, month, day or hour,
            // so an unknown cat still yields sixty options.
            int startnum = 0;
            int endnum = 59;
            bool isdefault = false;
            StringBuilder optSB = new StringBuilder();
            // For the year list, a first placeholder option is written whose value is the
            // MinDateTime year; it is marked selected only when sel equals that year, which lets a
            // stored MinDateTime show as "not chosen".
            if (cat == "year")
            {
                if (UtilHelper.MinDateTime.Year == sel) { isdefault = true; }
                optSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", UtilHelper.MinDateTime.Year, isdefault? " selected='selected'" : "", "选择年"));
                // The year range comes from configuration; if StartSelectYear is greater than
                // EndSelectYear the loop below adds nothing and only the placeholder is output.
                startnum = OAConfig.StartSelectYear;
                endnum = OAConfig.EndSelectYear;
            }
            else if (cat == "month")
            {
                // Month and day get no placeholder option, so when sel equals the MinDateTime
                // month or day, no option is marked selected and the browser shows the first one
                // (1).
                if (UtilHelper.MinDateTime.Month == sel) { isdefault = true; }
                startnum = 1;
                endnum =12;
            }
            else if (cat == "day")
            {
                if (UtilHelper.MinDateTime.Day == sel) { isdefault = true; }
                startnum = 1;
                endnum =31 ;
            }
            else if (cat == "hour")
            {
                // Hour never sets isdefault, so sel is always compared against 0 to 23 directly.
                startnum = 0;
                endnum= 23;
            }
            //输出选项
            for (int i = startnum; i <= endnum; i++)
            {
                // Once isdefault is set, every option is written unselected so the stored sentinel
                // never matches a real value; for example, cat "month" with sel 3 (not the
                // sentinel month) gives options 1 to 12 with 3 selected.
                if (isdefault)
                {
                    optSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", i, "", i));
                }
                else
                {
                    optSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", i, i == sel ? " selected='selected'" : "", i));
                
                }
            }

            return optSB.ToString();
        }

        /// <summary>
        /// 输出指定数字的选项
        /// </summary>
        /// <param name="startnum">起始数字</param>
        /// <param name="endnum">结束数字</param>
        /// <param name="sel">已选择项</param>
        /// <returns></returns>
        public string OutputNumScopeOptions(int startnum, int endnum, int sel)
        {
            
            // Emits one option for each integer from startnum to endnum inclusive, selecting the
            // one equal to sel; for example (1, 3, 2) gives 1, 2 (selected), 3, and startnum
            // greater than endnum gives an empty string.
            StringBuilder optSB = new StringBuilder();
           
            //输出选项
            for (int i = startnum; i <= endnum; i++)
            {
               
                    optSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", i, i == sel ? " selected='selected'" : "", i));
               
            }

            return optSB.ToString();
        }



        /// <summary>
        /// 文档审批状态转换为文本
        /// </summary>
        /// <param name="approved">0:未审批，1：已审批，2：未通过</param>
        /// <returns></returns>
        public string GetApprovedStatus(int approved)
        {
            // The result is an HTML span whose CSS class colours the label: 0 red, 1 green, 2
            // warning; any other value returns an empty string, so nothing is shown.
            if (approved == 0)
            {
                return "<span class=\"text-red\">未审批</span>";
            }
            else if (approved == 1)
            {
                return "<span class=\"text-green\">已审批</span>";
            }
            else if (approved == 2)
            {
                return "<span class=\"text-warning\">未通过</span>";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 案件类型转换为首字母 minshi xingzheng zhixing xingshi flgw lsfz qita
        /// </summary>
        /// <param name="catname"></param>
        /// <returns></returns>
        public string CaseCatFirstLetter(string catname)
        {
            // The match is exact against the Chinese category names; the returned abbreviations
            // are fixed strings, and any other name, including null, falls to the default empty
            // string.
            switch(catname)
            {
                case "民事": return "ms";
                case "行政": return "xz";
                case "执行": return "zx";
                case "刑事": return "xs";
                case "法律顾问": return "flgw";
                case "专项法律服务": return "lsfz";
                case "其他": return "qt";
                default: return "";
            }
           
        }
        public string OutputLeftMenu()
        {
            // No signed-in lawyer means no menu at all, which also guards every later userlevel
            // read from a null reference.
            if (loginLawyer == null)
            {
                return string.Empty;
            }
            StringBuilder msb = new StringBuilder();
            // Builds the sidebar as one nested list; the home link right after this points to
            // index.aspx for levels at or above Partner and to welcome.aspx otherwise.
            msb.AppendLine("<ul class=\"sidebar-menu\" data-widget=\"tree\">");
            //系统首页
            msb.AppendLine(string.Format("<li><a href=\"{0}\"><i class=\"fa fa-home\"></i> <span>系统首页</span></a></li>", loginLawyer.userlevel>=UserLevelType.Partner?"index.aspx":"welcome.aspx"));

            #region 案件管理
            msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-th\"></i> <span>案件管理</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
            msb.AppendLine("<ul class=\"treeview-menu\">");
            // The case, client, office, finance and shared-space sections below are written for
            // every signed-in level; only the items guarded by level checks vary.
            msb.AppendLine("<li><a href=\"casecatsel.aspx\"><i class=\"fa fa-plus-square\"></i> <span>新增案件</span></a></li> ");
            msb.AppendLine("<li><a href=\"caselist.aspx?vt=so\"><i class=\"fa fa-search\"></i> <span>搜索案件</span></a></li>");
            msb.AppendLine("<li><a href=\"caseconflictsearch.aspx\"><i class=\"fa fa-search-plus\"></i> <span>冲突检索</span></a></li>");
            
            //审批
            if (loginLawyer.userlevel >= UserLevelType.Partner)
            {
                // The approval entry is added only for levels at or above Partner, so lower levels
                // do not get a menu link to the approval list.
                msb.AppendLine("<li><a href=\"caselist.aspx?action=viewsp&vt=sp&t=dsp\"><i class=\"fa fa-file-text-o\"></i> <span>审批案件</span></a></li>");
            }
            msb.AppendLine("<li><a href=\"caselist.aspx\"><i class=\"fa fa-th\"></i> <span>案件管理</span></a></li>");
            
            msb.AppendLine("</ul></li>");
            #endregion

            #region 客户管理
            msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-user\"></i> <span>客户管理</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
            msb.AppendLine("<ul class=\"treeview-menu\">");
            msb.AppendLine("<li><a href=\"clientedit.aspx?t=add\"><i class=\"fa fa-user-plus\"></i> <span>新增客户</span></a></li>");
            msb.AppendLine("<li><a href=\"clientlist.aspx\"><i class=\"fa fa-user\"></i> <span>客户管理</span></a></li>");
            msb.AppendLine("</ul></li>");
            #endregion


            #region 所务行政
            msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-bullseye\"></i> <span>所务行政</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
            msb.AppendLine("<ul class=\"treeview-menu\">");
            msb.AppendLine("<li><a href=\"seallist.aspx\"><i class=\"fa fa-bullseye\"></i> <span>印章管理</span></a></li>");
            msb.AppendLine("<li><a href=\"announcementlist.aspx\"><i class=\"fa fa-feed\"></i> <span>通知公告</span></a></li>");
            msb.AppendLine("<li><a href=\"vacatelist.aspx\"><i class=\"fa fa-viacoin\"></i> <span>请假管理</span></a></li>");
            msb.AppendLine("</ul></li>");

            #endregion

            #region 财务管理
            msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-microchip\"></i> <span>财务管理</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
            msb.AppendLine("<ul class=\"treeview-menu\">");
            msb.AppendLine("<li><a href=\"incomeexpenselist.aspx?ietype=1\"><i class=\"fa fa-inbox\"></i> <span>收入管理</span></a></li>");
            msb.AppendLine("<li><a href=\"incomeexpenselist.aspx?ietype=2\"><i class=\"fa fa-outdent\"></i> <span>支出管理</span></a></li>");
            msb.AppendLine("<li><a href=\"invoicelist.aspx\"><i class=\"fa fa-inr\"></i> <span>发票管理</span></a></li>");
            msb.AppendLine("</ul></li>");
            #endregion

            #region 公共空间
            msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-share\"></i> <span>公共空间</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
            msb.AppendLine("<ul class=\"treeview-menu\">");
             msb.AppendLine("<li><a href=\"sharedoclist.aspx\"><i class=\"fa fa-file-word-o\"></i> <span>共享文档</span></a></li>");
             msb.AppendLine("<li><a href=\"employeecontactlist.aspx\"><i class=\"fa fa-book\"></i> <span>内部通讯录</span></a></li>");
            msb.AppendLine("</ul></li>");
            #endregion


            #region 系统设置
            // The whole settings section, including the add-lawyer and lawyer-list links, is
            // rendered only for Partner level and above.
            if (loginLawyer.userlevel >= UserLevelType.Partner)
            {
                msb.AppendLine("<li class=\"treeview\"><a href=\"#\"><i class=\"fa fa-cog\"></i> <span>系统设置</span> <span class=\"pull-right-container\"> <i class=\"fa fa-angle-left pull-right\"></i></span></a>");
                msb.AppendLine("<ul class=\"treeview-menu\">");
                msb.AppendLine("<li><a href=\"lawyeredit.aspx?t=add\"><i class=\"fa fa-user-plus\"></i> <span>新增律师</span></a></li>");
                msb.AppendLine("<li><a href=\"lawyerlist.aspx\"><i class=\"fa fa-user-circle\"></i> <span>律师管理</span></a></li>");


                // The configuration link is nested inside the Partner-or-higher block, so an
                // administrator sees it only when the Administrater level also compares at or
                // above Partner.
                if (loginLawyer.userlevel == UserLevelType.Administrater)
                {
                    msb.AppendLine("<li><a href=\"config.aspx\"><i class=\"fa fa-cog\"></i> <span>系统设置</span></a></li>");
                }
                msb.AppendLine("</ul></li>");
            }
            #endregion

            // The password link sits between two separators and is shown at every level.
            msb.AppendLine("<hr>");
            msb.AppendLine("<li><a href=\"modifypwd.aspx\"><i class=\"fa fa-lightbulb-o\"></i> <span>修改密码</span></a></li>");
           
           
            msb.AppendLine("<hr>");
            msb.AppendLine("</ul>");
            return msb.ToString();
        }
        /// <summary>
        /// 根据律师ID获得律师姓名
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns> 
        public string GetLawyerName(int lid)
        {
            // -1 is treated as "no lawyer" and returns an empty string without a database lookup;
            // any other id is fetched, and a missing record also gives an empty string.
            if (lid == -1) { return ""; }
            LawyerFactory factory = new LawyerFactory();
            LawyerModel model = factory.GetById(lid);
            if (model != null)
            {
                return model.username;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据客户ID获得客户名称
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string GetClientName(int cid)
        {
            // As with lawyers, -1 means "no client" and skips the lookup.
            if (cid == -1) { return ""; }
            ClientFactory factory = new ClientFactory();
            ClientModel model = factory.GetById(cid);
            if (model != null)
            {
                return model.clientname;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据状态ID获得状态名称
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns> 
        public string GetStateName(int sid)
        {
            // Unlike the lawyer and client lookups, there is no -1 shortcut here, so every id,
            // including -1, goes to the factory; an unknown id yields an empty string.
            CaseStateFactory factory = new CaseStateFactory();
            CaseStateModel model = factory.GetById(sid);
            if (model != null)
            {
                return model.statename;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据阶段ID获得阶段名称
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public string GetStageName(int sid)
        {
            // Same shape as GetStateName: one factory lookup per call and an empty string when no
            // stage is found.
            CaseStageFactory factory = new CaseStageFactory();
            CaseStageModel model = factory.GetById(sid);
            if (model != null)
            {
                return model.stagename;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据客户角色ID获得角色名称
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public string GetClientRoleName(int rid)
        {
            // One factory lookup per call; the role name is returned as stored, without HTML
            // encoding.
            ClientRoleFactory factory = new ClientRoleFactory();
            ClientRoleModel model = factory.GetById(rid);

            if (model != null)
            {
                return model.rolename;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据案件类别ID获得案件类别名称
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string GetCateName(int cid)
        {
            // One factory lookup per call; callers that render the result into HTML must encode it
            // themselves.
            CaseCatFactory factory = new CaseCatFactory();
            CaseCatModel model = factory.GetById(cid);

            if (model != null)
            {
                return model.catname;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 根据案件ID获得案件简要
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string GetLawCaseBrief(int cid)
        {
            // Returns the case brief as stored; a missing case yields an empty string.
            LawCaseFactory factory = new LawCaseFactory();
            LawCaseModel model = factory.GetById(cid);

            if (model != null)
            {
                return model.brief;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 验证印章类型是否正确
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string CheckSealCat(string cat)
        {
            // Acts as a whitelist: null or empty input is rejected before the configuration is
            // read.
            if (string.IsNullOrEmpty(cat))
            {
                return "";
            }
            // Empty segments are dropped, so "X||Y" gives two entries; the comparison below is
            // exact and case-sensitive, so cat "Y" returns "Y" while "y" or "Z" returns an empty
            // string.
            string[] appcodestrarr = OAConfig.SealCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string vcode in appcodestrarr)
            {
                if (vcode == cat)
                {
                    return cat;
                }
            }
            return "";
        }
        /// <summary>
        /// The lock object is static, so it is shared by every page instance in the process rather
        /// than by one request.
        /// </summary>
        static readonly object serialnumberLock = new object();
        /// <summary>
        /// 根据年和类型生成案件序号
        /// </summary>
        /// <param name="year"></param>
        /// <param name="catabbr"></param>
        /// <returns></returns>
        public string BuildSerialnumber(int year, string catabbr)
        {
            // Requests run at the same time take turns here, so two cases never read the same
            // counters and get the same serial number.
            lock (serialnumberLock)
            {
                // Both counters for the year are read before either is changed, because the
                // combined number for one kind adds the other kind's current count.
                CaseYearFactory yearfac = new CaseYearFactory();
                CaseYearModel yearmodel = yearfac.GetByYearAbbr(year, "A");
                CaseYearModel yearmodel2 = yearfac.GetByYearAbbr(year, "B");
                // A year with no row yet for a kind counts as 0 for that kind.
                int seqnoA = yearmodel == null ? 0 : yearmodel.caseseqno;
                int seqnoB = yearmodel2 == null ? 0 : yearmodel2.caseseqno;
                if (catabbr == "A")//诉讼类
                {
                    // The first case of a kind in a year creates that year's row with sequence 1;
                    // later cases increment the stored row and write it back.
                    if (yearmodel == null)
                    {
                        yearmodel = new CaseYearModel();
                        yearmodel.caseyear = year;
                        yearmodel.catabbr = catabbr;
                        yearmodel.caseseqno = 1;
                        yearfac.Insert(yearmodel);
                    }
                    else
                    {
                        yearmodel.caseseqno = yearmodel.caseseqno + 1;
                        yearfac.Update(yearmodel);
                    }

                    // The total is this kind's new count plus the other kind's current count; for
                    // example, with A at 4 and B at 7, a new A case makes A 5 and the total 12.
                    int currenttotalno = yearmodel.caseseqno + seqnoB;

                    // The result is prefix, year, kind letter, then the kind's sequence padded to
                    // three digits, an underscore and the total padded to three digits; the
                    // example above gives prefix + year + "A005_012". PadLeft only pads, so counts
                    // of 1000 or more are written in full.
                    return string.Format("{0}{1}{2}{3}_{4}", OAConfig.CaseSNPrestr, year, catabbr, yearmodel.caseseqno.ToString().PadLeft(3, '0'), currenttotalno.ToString().PadLeft(3, '0'));
                }
                else if (catabbr == "B")
                {
                    if (yearmodel2 == null)
                    {
                        yearmodel2 = new CaseYearModel();
                        yearmodel2.caseyear = year;
                        yearmodel2.catabbr = catabbr;
                        yearmodel2.caseseqno = 1;
                        yearfac.Insert(yearmodel2);
                    }
                    else
                    {
                        yearmodel2.caseseqno = yearmodel2.caseseqno + 1;
                        yearfac.Update(yearmodel2);
                    }
                    // Mirrors the A branch with the roles swapped: B's new count plus A's current
                    // count.
                    int currenttotalno = yearmodel2.caseseqno + seqnoA;
                    return string.Format("{0}{1}{2}{3}_{4}", OAConfig.CaseSNPrestr, year, catabbr, yearmodel2.caseseqno.ToString().PadLeft(3, '0'), currenttotalno.ToString().PadLeft(3, '0'));
                }
                else
                {
                    // Any kind other than "A" or "B" returns an empty string; no counter is read
                    // for writing or changed.
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// 输出案件类别选项
        /// </summary>
        /// <param name="catid"></param>
        /// <returns></returns>
        public string OutputCateOptions(int catid)
        {
            CaseCatFactory catFac = new CaseCatFactory();

            // Only categories whose ordernum is non-zero are listed, sorted by ordernum.
            List<CaseCatModel> catlist = catFac.GetList("ordernum<>0","ordernum asc");
            StringBuilder optionSB = new StringBuilder();
            optionSB.AppendLine("<optgroup label=\"诉讼类\">");
            foreach (CaseCatModel model in catlist)
            {
                // The list is walked twice so all A categories fall under the first optgroup and
                // all B categories under the second, each keeping the ordernum order; categories
                // with any other abbreviation are not output.
                if (model.catabbr == "A")
                {
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.cid, model.cid == catid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.catname)));
                }
            }
            optionSB.AppendLine("</optgroup>");
            optionSB.AppendLine("<optgroup label=\"非诉讼类\">");
            foreach (CaseCatModel model in catlist)
            {
                if (model.catabbr == "B")
                {
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.cid, model.cid == catid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.catname)));
                }
            }
            optionSB.AppendLine("</optgroup>");

            return optionSB.ToString();
        }
        /// <summary>
        /// 输出律师列表
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns>
        public string OutputLawyerOptions(int lid)
        {
            LawyerFactory lawFac = new LawyerFactory();

            // Only lawyers with leavepost 0 and userlevel other than 99 are offered; the option
            // value is the id and the text is the encoded username.
            List<LawyerModel> alllist = lawFac.GetList("leavepost=0 and userlevel<>99","");
            StringBuilder optionSB = new StringBuilder();
            foreach (LawyerModel model in alllist)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.lid, model.lid == lid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.username)));
            }
            return optionSB.ToString();
        }
        /// <summary>
        /// 输出案件简要列表
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string OutputLawCaseOptions(int cid)
        {
            LawCaseFactory lawcaseFac = new LawCaseFactory();

            // Lists every case returned by the factory, selecting the one whose id equals cid.
            List<LawCaseModel> alllist = lawcaseFac.GetList("brief asc");
            StringBuilder optionSB = new StringBuilder();
            foreach (LawCaseModel model in alllist)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.cid, model.cid == cid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.brief)));
            }
            return optionSB.ToString();
        }

        /// <summary>
        /// 输出客户列表
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string OutputClientOptions(int cid)
        {
            ClientFactory clientFac = new ClientFactory();

            // Lists every client returned by the factory, selecting the one whose id equals cid.
            List<ClientModel> alllist = clientFac.GetList("clientname asc");
            StringBuilder optionSB = new StringBuilder();
            foreach (ClientModel model in alllist)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.cid, model.cid == cid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.clientname)));
            }
            return optionSB.ToString();
        }

        /// <summary>
        /// 输出状态列表
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="catid"></param>
        /// <returns></returns>
        public string OutputStateOptions(int sid, int catid)
        {
            // The request value "t" decides how many options are produced below.
            string vt = RequestHelper.GetString("t");
            CaseStateFactory stateFac = new CaseStateFactory();
            List<CaseStateModel> alllist = stateFac.GetList();
            StringBuilder optionSB = new StringBuilder();
            foreach (CaseStateModel model in alllist)
            {

                // A state with catid -1 applies to every category; others appear only for their
                // own category.
                if (model.catid == catid || model.catid == -1)
                {
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.sid, model.sid == sid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.statename)));
                    // When t is "add", the loop stops after the first matching state, so a new
                    // case is offered only that single initial state.
                    if (vt == "add")
                    {
                        break;
                    }


                }


            }
            return optionSB.ToString();
        }
        /// <summary>
        /// 输出阶段列表
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="catid"></param>
        /// <returns></returns>
        public string OutputStageOptions(int sid, int catid)
        {
            CaseStageFactory stageFac = new CaseStageFactory();
            List<CaseStageModel> alllist = stageFac.GetList();
            StringBuilder optionSB = new StringBuilder();
            foreach (CaseStageModel model in alllist)
            {

                // As with states, stages with catid -1 are shared by every category, but the full
                // matching list is always produced.
                if (model.catid == catid || model.catid == -1)
                {
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.sid, model.sid == sid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.stagename)));



                }


            }
            return optionSB.ToString();
        }

        /// <summary>
        /// 输出客户角色列表
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="catid"></param>
        /// <returns></returns>
        public string OutputRoleOptions(int rid, int catid)
        {
            ClientRoleFactory roleFac = new ClientRoleFactory();
            List<ClientRoleModel> alllist = roleFac.GetList();
            StringBuilder optionSB = new StringBuilder();
            foreach (ClientRoleModel model in alllist)
            {

                // Roles with catid -1 are shared by all categories; the value is the role id.
                if (model.catid == catid || model.catid == -1)
                {
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", model.rid, model.rid == rid ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.rolename)));



                }


            }
            return optionSB.ToString();
        }

        /// <summary>
        /// 输出客户角色列表
        /// </summary>
        /// <param name="role"></param>
        /// <param name="catid"></param>
        /// <returns></returns>
        public string OutputRoleOptions(string role, int catid)
        {
            ClientRoleFactory roleFac = new ClientRoleFactory();
            List<ClientRoleModel> alllist = roleFac.GetList();
            StringBuilder optionSB = new StringBuilder();
            foreach (ClientRoleModel model in alllist)
            {

                if (model.catid == catid || model.catid == -1)
                {
                    // This overload uses the encoded role name as the value and selects by
                    // comparing the raw name to role, so the stored choice is a name rather than
                    // an id.
                    optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(model.rolename), model.rolename == role ? " selected='selected'" : "", HttpUtility.HtmlEncode(model.rolename)));



                }


            }
            return optionSB.ToString();
        }
        /// <summary>
        /// 输出印章类型选项
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string OutputSealCatOptions(string cat)
        {
            // Each configured seal type becomes an option whose value and text are the same
            // encoded entry; selection compares the unencoded text with cat.
            string[] catarr = OAConfig.SealCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder optionSB = new StringBuilder();
            foreach (string cstr in catarr)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(cstr), cstr == cat ? " selected='selected'" : "", HttpUtility.HtmlEncode(cstr)));

            }
            return optionSB.ToString();
        }


        /// <summary>
        /// 输出收支类型选项
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string OutputIeCateOptions(string cat, int ietype)
        {
            string[] catarr = new String[] { };
            // ietype 1 picks the income categories; every other value, not just 2, picks the
            // expense categories.
            if (ietype == 1)
            {
                catarr = OAConfig.IncomeCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                catarr = OAConfig.ExpenseCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            }
            StringBuilder optionSB = new StringBuilder();
            foreach (string cstr in catarr)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(cstr), cstr == cat ? " selected='selected'" : "", HttpUtility.HtmlEncode(cstr)));

            }
            return optionSB.ToString();
        }


        /// <summary>
        /// 输出收支方式类型选项
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string OutputIEModeOptions(string cat)
        {
            // Same pattern as the seal list, driven by the payment-mode setting.
            string[] catarr = OAConfig.IEModeCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder optionSB = new StringBuilder();
            foreach (string cstr in catarr)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(cstr), cstr == cat ? " selected='selected'" : "", HttpUtility.HtmlEncode(cstr)));

            }
            return optionSB.ToString();
        }


        /// <summary>
        /// 输出请假类型类型选项
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string OutputVacateCatOptions(string cat)
        {
            // Same pattern, driven by the leave category setting.
            string[] catarr = OAConfig.VacateCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder optionSB = new StringBuilder();
            foreach (string cstr in catarr)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(cstr), cstr == cat ? " selected='selected'" : "", HttpUtility.HtmlEncode(cstr)));

            }
            return optionSB.ToString();
        }


        /// <summary>
        /// 输出发票类型类型选项
        /// </summary>
        /// <param name="cat"></param>
        /// <returns></returns>
        public string OutputInvoicCatOptions(string cat)
        {
            // Same pattern, driven by the invoice category setting.
            string[] catarr = OAConfig.InvoicCate.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder optionSB = new StringBuilder();
            foreach (string cstr in catarr)
            {
                optionSB.AppendLine(string.Format("<option value='{0}'{1}>{2}</option>", HttpUtility.HtmlEncode(cstr), cstr == cat ? " selected='selected'" : "", HttpUtility.HtmlEncode(cstr)));

            }
            return optionSB.ToString();
        }

        /// <summary>
        /// 输出附带文档选择控件年月日
        /// </summary>
        /// <param name="ymd"></param>
        /// <param name="t">y年m月d日</param>
        /// <returns></returns>
        public string OpDoctplYMD(string ymd, string t)
        {
            // An empty value turns into an input box named for the part t selects (y, m or d) so
            // the user can fill it in.
            if (string.IsNullOrEmpty(ymd))
            {
                if (t == "y")
                { return "<input name=\"bottomdocyear\" type=\"text\" class=\"myinputsm\" />"; }
                else if (t == "m")
                { return "<input name=\"bottomdocmonth\" type=\"text\" class=\"myinputsmxxs\" />"; }
                else if (t == "d")
                { return "<input name=\"bottomdocday\" type=\"text\" class=\"myinputsmxxs\" />"; }
            }

            // A filled value is shown read-only and encoded; an empty value with a t other than y,
            // m or d also ends here and yields an empty underlined span.
            return "<span class=\"underline\">" + HttpUtility.HtmlEncode(ymd) + "</span>";
        }
        #endregion
        /// <summary>
        /// 上传案件文档
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public string UploadCaseFiles(string formName, LawCaseModel info)
        {
            return string.Empty;

        }


        public string UploadCaseFiles(string formName,string filepre, string filename, DateTime createtime)
        {
            // With no file posted, an empty one, or one with an extension that the site would run
            // (UtilHelper.IsServerScriptExt), nothing is touched and the old filename is returned
            // so the caller keeps it.
            HttpPostedFile file = Request.Files[formName];
            if (file != null && file.ContentLength > 0 && !UtilHelper.IsServerScriptExt(UtilHelper.GetFileExt(file.FileName)))
            {
                
                
                // The folder is chosen by createtime's year, so the old file is looked for in that
                // same year folder.
                string createyear = createtime.Year.ToString();
               
                string contentphysicalpath = string.Format("/misdata/caseuploads/{0}/", createyear);
                // The site-relative folder is mapped to a physical path on the server before any
                // file operation.
                string phypath = HttpContext.Current.Server.MapPath(contentphysicalpath);
                //单个上传文件，如果文件存在，先删除，再上传
                if (!string.IsNullOrEmpty(filename))
                {
                    // The previous file is deleted before the new one is written; a blank filename
                    // skips the delete.
                    string spath = Path.Combine(phypath, filename);
                    if (File.Exists(spath))
                    {
                        File.Delete(spath);
                    }
                }
                // The saved name is filepre followed by a random name that UtilHelper builds from
                // the posted file name, so repeated uploads do not overwrite one another.
                string newfilename = filepre + UtilHelper.GetRandomFilename(file.FileName);
                // The year folder is created on first use, so the first upload of a new year does
                // not fail on a missing directory.
                if (!Directory.Exists(phypath))
                {
                    Directory.CreateDirectory(phypath);
                }
                file.SaveAs(Path.Combine(phypath, newfilename));
                // The caller stores this new name in place of the old one.
                return newfilename;



            }
            // Reached when nothing acceptable was uploaded; returning the given filename leaves
            // the stored reference unchanged.
            return filename;

        }


        /// <summary>
        /// 一审判决上诉截止日期
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="stagedesc"></param>
        /// <returns></returns>
        public string EchoLqpjdate(DateTime dt,string stagedesc)
        {
            string result = "";
            // The deadline is shown only for a real date and a stage description that does not
            // contain "二审"; stagedesc is read only when dt differs from MinDateTime, and a null
            // stagedesc then throws.
            if (dt != UtilHelper.MinDateTime && stagedesc.IndexOf("二审") < 0)
            {
                result = dt.ToString("yyyy-MM-dd");
                // The judgment deadline is the date plus 14 days; a date on the 1st of a month
                // gives the 15th. The date and deadline are separated by two non-breaking spaces.
                result += "&nbsp;&nbsp;<strong>判决上诉截止日期：</strong>" + dt.AddDays(14).ToString("yyyy-MM-dd");
            }
            return result;
        }

        /// <summary>
        /// 一审裁定上诉截止日期
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="stagedesc"></param>
        /// <returns></returns>
        public string EchoLqcddate(DateTime dt, string stagedesc)
        {
            string result = "";
            // Same guard as the judgment deadline: an exact MinDateTime match or a stage
            // containing "二审" returns an empty string.
            if (dt != UtilHelper.MinDateTime && stagedesc.IndexOf("二审") < 0)
            {
                result = dt.ToString("yyyy-MM-dd");
                // The ruling deadline is the date plus 9 days; a date on the 1st of a month gives
                // the 10th.
                result += "&nbsp;&nbsp;<strong>裁定上诉截止日期：</strong>" + dt.AddDays(9).ToString("yyyy-MM-dd");
            }
            return result;
        }
    }
}
