/*
 * Builds the home dashboard for the logged-in lawyer. Page_Load hands that lawyer to a
 * WelcomePageModel whose properties the page markup reads. Each property runs its factory queries
 * again on every access, scoped by the lawyer's lid, with nothing cached. RemindList gathers
 * reminder rows from case deadlines, cases, seal, leave, invoice and income records into
 * WelcomePageRemindModel items, HTML-encoding the record text while adding fixed status markup
 * beside it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public partial class welcome : BasePage
    {
        public WelcomePageModel pageInfo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect((int)Employees_Power.LawManagement, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                // pageInfo is built only on the first request, so on postback it stays null.
                pageInfo = new WelcomePageModel(loginLawyer);
            }
        }
    }

    /// <summary>
    /// 页面变量数据绑定器
    /// </summary>
    public class WelcomePageModel
    {
        private LawyerModel loginLawyer = null;
        //私有变量
        private int listcount = 0;
        /// <summary>
        /// Shared by the list properties. The seal query in RemindList uses this field, while the
        /// case queries there use a local factory.
        /// </summary>
        private LawCaseFactory casefac = new LawCaseFactory();
        private SealFactory sealfac = new SealFactory();
        private AnnouncementFactory annfac = new AnnouncementFactory();

        public WelcomePageModel(LawyerModel logLawyer)
        {
            loginLawyer = logLawyer;
        }

        /// <summary>
        /// 我的未审批案件
        /// </summary>
        public List<LawCaseModel> NoApprovedCaseList
        {
            get
            {
                // Returns the first page of 20 pending cases (approved 0) whose lawyerid is this
                // user. Unlike RemindList, it does not check colawyerid.
                return casefac.GetList("approved=0 and lawyerid=" + loginLawyer.lid, "", 1, 20, ref listcount);
            }
        }

        /// <summary>
        /// 我的未审批用章
        /// </summary>
        public List<SealModel> NoApprovedSealList
        {
            get
            {
                return sealfac.GetList("approved=0 and applicantlawyerid=" + loginLawyer.lid, "", 1, 20, ref listcount);
            }
        }

        /// <summary>
        /// 最近系统公告
        /// </summary>
        public List<AnnouncementModel> LatestAnnouncementList
        {
            get
            {
                // Sorts pinned order first (topnum ascending), then newest by aid, and keeps 5.
                return annfac.GetList("", "topnum asc, aid desc", 1, 5, ref listcount);
            }
        }

        /// <summary>
        /// 系统提示消息
        /// </summary>
        public List<WelcomePageRemindModel> RemindList
        {
            get
            {
                // This local factory shadows the field of the same name for every case query
                // below.
                LawCaseFactory casefac = new LawCaseFactory();
                RemindDateFactory fac = new RemindDateFactory();
                // Taken once so every window below is measured from the same day. The yyyy-MM-dd
                // format drops the time, so SQL Server DateDiff counts whole calendar days.
                DateTime dt = DateTime.Now;
                int totalcount = 0;
                List<WelcomePageRemindModel> list = new List<WelcomePageRemindModel>();

                //法律顾问服务截止日期距离30天
                string where = string.Format("catid=4 and DateDiff(d,'{0}',flgwendtime) >=0 and DateDiff(d,'{0}',flgwendtime)<={1}",
                    dt.ToString("yyyy-MM-dd"),
                    30);
                // Keeps rows whose flgwendtime falls from today through 30 days ahead. A date 12
                // days away gives DateDiff 12 and passes, and yesterday gives -1 and is dropped.
                // Only catid 4 rows qualify, and a page size of int.MaxValue takes every match in
                // one page.
                foreach (RemindDateModel model in fac.GetList(where, "", 1, int.MaxValue, ref totalcount))
                {
                    // Date rows come back for all lawyers. The case lookup supplies the brief and
                    // also filters to cases where lawyerid or colawyerid is this user, skipping
                    // rows whose case does not load.
                    LawCaseModel _modelc = casefac.GetById(model.cid);
                    if (_modelc == null)
                        continue;
                    if (_modelc.lawyerid != loginLawyer.lid && _modelc.colawyerid != loginLawyer.lid)
                        continue;
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    // Only the brief is encoded, and the date is inserted as formatted text.
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’的法律顾问服务将于'{1}'到期", HttpUtility.HtmlEncode(_modelc.brief), model.flgwendtime.ToString("yyyy-MM-dd"));
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }

                //开庭日期距离7天
                where = string.Format("DateDiff(d,'{0}',datekaiting) >=0 and DateDiff(d,'{0}',datekaiting)<={1}",
                    dt.ToString("yyyy-MM-dd"),
                    7);
                // Applies the same forward window, 0 to 7 days, to datekaiting with no catid
                // limit. The message shows the time to the minute.
                foreach (RemindDateModel model in fac.GetList(where, "", 1, int.MaxValue, ref totalcount))
                {
                    LawCaseModel _modelc = casefac.GetById(model.cid);
                    if (_modelc == null)
                        continue;
                    if (_modelc.lawyerid != loginLawyer.lid && _modelc.colawyerid != loginLawyer.lid)
                        continue;
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’案件将于'{1}'开庭", HttpUtility.HtmlEncode(_modelc.brief), model.datekaiting.ToString("yyyy-MM-dd HH:mm"));
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }

                //银行存款冻结截止日期距离30天
                where = string.Format("DateDiff(d,'{0}',blockdepositsenddate)>=0 and DateDiff(d,'{0}',blockdepositsenddate)<={1}",
                    dt.ToString("yyyy-MM-dd"),
                    30);
                // Freeze end dates in blockdepositsenddate from today through 30 days ahead, with
                // the same case filtering.
                foreach (RemindDateModel model in fac.GetList(where, "", 1, int.MaxValue, ref totalcount))
                {
                    LawCaseModel _modelc = casefac.GetById(model.cid);
                    if (_modelc == null)
                        continue;
                    if (_modelc.lawyerid != loginLawyer.lid && _modelc.colawyerid != loginLawyer.lid)
                        continue;
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’案件的冻结银行存款将于'{1}'到期", HttpUtility.HtmlEncode(_modelc.brief), model.blockdepositsenddate.ToString("yyyy-MM-dd"));
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }

                //上诉截止日期距离9天
                where = string.Format("DateDiff(d,datexuanpan,'{0}')>=0 and DateDiff(d,datexuanpan,'{0}')<={1}",
                    dt.ToString("yyyy-MM-dd"),
                    8);
                // Here DateDiff runs from datexuanpan to today, so rows match when datexuanpan is
                // today or up to 8 days ago. The shown deadline is datexuanpan plus 10 days: 8
                // days ago gives a deadline 2 days ahead, and today gives one 10 days ahead.
                foreach (RemindDateModel model in fac.GetList(where, "", 1, int.MaxValue, ref totalcount))
                {
                    LawCaseModel _modelc = casefac.GetById(model.cid);
                    if (_modelc == null)
                        continue;
                    if (_modelc.lawyerid != loginLawyer.lid && _modelc.colawyerid != loginLawyer.lid)
                        continue;
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’案件的上诉截止日期将于'{1}'到期", HttpUtility.HtmlEncode(_modelc.brief), model.datexuanpan.AddDays(10).ToString("yyyy-MM-dd"));
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }

                //举证截止日期距离3天
                where = string.Format("DateDiff(d,'{0}',datejuzheng)>=0 and DateDiff(d,'{0}',datejuzheng)<={1}",
                    dt.ToString("yyyy-MM-dd"),
                    3);
                // datejuzheng from today through 3 days ahead, shown with its time.
                foreach (RemindDateModel model in fac.GetList(where, "", 1, int.MaxValue, ref totalcount))
                {
                    LawCaseModel _modelc = casefac.GetById(model.cid);
                    if (_modelc == null)
                        continue;
                    if (_modelc.lawyerid != loginLawyer.lid && _modelc.colawyerid != loginLawyer.lid)
                        continue;
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’案件的举证时间将于'{1}'到期", HttpUtility.HtmlEncode(_modelc.brief), model.datejuzheng.ToString("yyyy-MM-dd HH:mm"));
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }

                //本人我的未审批案件
                where = string.Format("(lawyerid={0} or colawyerid={0}) and approved=0", loginLawyer.lid);
                // Up to 10 pending cases where lawyerid or colawyerid is this user. These rows
                // take catid and cid straight from the case.
                foreach (LawCaseModel model in casefac.GetList(where, "", 1, 10, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    // The brief is encoded, but the status markup is a separate argument so its
                    // font tag renders as HTML.
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’的新增案件‘{1}’", HttpUtility.HtmlEncode(model.brief), "<font color=blue>等待审批中</font>");
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }
                where = string.Format("(lawyerid={0} or colawyerid={0}) and approved>0 and DateDiff(d,approvedtime,'{1}')<={2}", loginLawyer.lid, dt.ToString("yyyy-MM-dd"), 5);
                // Decided cases (approved above 0) with approvedtime at most 5 days before today.
                // approved 1 shows as passed and any other positive value as not passed.
                foreach (LawCaseModel model in casefac.GetList(where, "", 1, 10, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[案件管理]‘{0}’的新增案件‘{1}’", HttpUtility.HtmlEncode(model.brief), model.approved == 1 ? "<font color=green>已审批通过</font>" : "<font color=red>未通过审批</font>");
                    _remindModel.catid = model.catid;
                    _remindModel.cid = model.cid;
                    list.Add(_remindModel);
                }
                where = string.Format("applicantlawyerid={0} and approved=0", loginLawyer.lid);
                // Up to 5 pending seal requests. Seal entries open sealview with the sid in a
                // modal and leave catid and cid at 0.
                foreach (SealModel model in sealfac.GetList(where, "", 1, 5, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[所务行政]‘{0}’的用章申请‘{1}’", HttpUtility.HtmlEncode(model.title), "<font color=blue>等待审批中</font>");
                    _remindModel.IsModalView = true;
                    _remindModel.ViewUrl = "sealview.aspx?sid=" + model.sid;
                    list.Add(_remindModel);
                }
                where = string.Format("applicantlawyerid={0} and approved>0 and DateDiff(d,approvedtime,'{1}')<={2}", loginLawyer.lid, dt.ToString("yyyy-MM-dd"), 5);
                // Decided seal requests, with the same 5-day window and status rule.
                foreach (SealModel model in sealfac.GetList(where, "", 1, 5, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[所务行政]‘{0}’的用章申请‘{1}’", HttpUtility.HtmlEncode(model.title), model.approved == 1 ? "<font color=green>已审批通过</font>" : "<font color=red>未通过审批</font>");
                    _remindModel.IsModalView = true;
                    _remindModel.ViewUrl = "sealview.aspx?sid=" + model.sid;
                    list.Add(_remindModel);
                }

                //请假申请
                VacateFactory vacfac = new VacateFactory();
                where = string.Format("lawyerid={0} and approved>0 and DateDiff(d,approvedtime,'{1}')<={2}", loginLawyer.lid, dt.ToString("yyyy-MM-dd"), 5);
                // Only decided leave requests (approved above 0) within 5 days appear, up to 5, so
                // pending ones give no reminder here.
                foreach (VacateModel model in vacfac.GetList(where, "", 1, 5, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    // Builds start date plus half-day label to end date plus half-day label. Any
                    // startapm or endapm other than "am" shows the afternoon label. The type and
                    // day count follow in brackets, and the whole text is encoded together.
                    string vacdate = model.startdate.ToString("yyyy/MM/dd") + (model.startapm == "am" ? "上午" : "下午") + "-" + model.enddate.ToString("yyyy/MM/dd") + (model.endapm == "am" ? "上午" : "下午");
                    _remindModel.RemindMsg = string.Format("[所务行政]‘{0}’的请假申请‘{1}’", HttpUtility.HtmlEncode(vacdate + "(" + model.vcate + model.daynums + ")"), model.approved == 1 ? "<font color=green>已审批通过</font>" : "<font color=red>未通过审批</font>");
                    _remindModel.IsModalView = true;
                    _remindModel.ViewUrl = "vacateview.aspx?vid=" + model.vid;
                    list.Add(_remindModel);
                }

                //开票申请
                InvoiceFactory invfac = new InvoiceFactory();
                where = string.Format("lawyerid={0} and opened>0 and DateDiff(d,openeddate,'{1}')<={2}", loginLawyer.lid, dt.ToString("yyyy-MM-dd"), 5);
                // Invoices with opened above 0 and openeddate within the last 5 days. opened 1
                // shows as issued and other values as not issuable.
                foreach (InvoiceModel model in invfac.GetList(where, "", 1, 5, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[财务管理]‘{0}’的开票申请‘{1}’", HttpUtility.HtmlEncode(model.title + "(" + model.icate + ")"), model.opened == 1 ? "<font color=green>已开票</font>" : "<font color=red>不可开票</font>");
                    _remindModel.IsModalView = true;
                    _remindModel.ViewUrl = "invoiceview.aspx?iid=" + model.iid;
                    list.Add(_remindModel);
                }

                //收入确认申请
                IncomeExpenseFactory incfac = new IncomeExpenseFactory();
                where = string.Format("ietype=1 and lawyerid={0} and verify>0 and DateDiff(d,verifydate,'{1}')<={2}", loginLawyer.lid, dt.ToString("yyyy-MM-dd"), 5);
                // Income rows (ietype 1) with verify above 0 in the last 5 days. They link to the
                // income list rather than a modal for a single record.
                foreach (IncomeExpenseModel model in incfac.GetList(where, "", 1, 5, ref totalcount))
                {
                    WelcomePageRemindModel _remindModel = new WelcomePageRemindModel();
                    _remindModel.RemindMsg = string.Format("[财务管理]‘{0}’的收入‘{1}’", HttpUtility.HtmlEncode(model.remark + "(" + model.iecate + model.moneycount.ToString() + ")"), model.verify == 1 ? "<font color=green>已确认到账</font>" : "<font color=red>未到账</font>");
                    _remindModel.IsModalView = false;
                    _remindModel.ViewUrl = "incomeexpenselist.aspx?ietype=1";
                    list.Add(_remindModel);
                }

                // Entries stay grouped by source in the order built above, with no sorting across
                // groups.
                return list;
            }
        }
    }

    /// <summary>
    /// 系统提示实体类
    /// </summary>
    public class WelcomePageRemindModel
    {
        /// <summary>
        /// 提示消息
        /// </summary>
        public string RemindMsg = "";
        /// <summary>
        /// 类型ID
        /// </summary>
        public int catid = 0;
        /// <summary>
        /// 记录ID
        /// </summary>
        public int cid = 0;
        /// <summary>
        /// 是否弹出预览页
        /// </summary>
        public bool IsModalView = false;
        /// <summary>
        /// 预览页面
        /// </summary>
        public string ViewUrl = "";
    }
}
