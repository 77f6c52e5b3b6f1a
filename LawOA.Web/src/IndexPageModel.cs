/*
 * Supplies the counts and short lists for a dashboard page. Every count and list is a property
 * that queries the database each time it is read, through the case, seal, announcement,
 * reminder-date and income/expense factories, so reading a property twice runs its query twice.
 * The case and seal list properties pass public count fields to GetList by ref, so those fields
 * hold whatever GetList writes only after the matching list has been read. RemindList merges
 * several date-window queries into one list of display messages. GetFlgwEnddate reads an end date
 * out of a case's XML extension data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace LawOA.Web.lawoa
{
    public class IndexPageModel
    {
        public LawCaseFactory casefac = new LawCaseFactory();
        public SealFactory sealfac = new SealFactory();        
        AnnouncementFactory annfac = new AnnouncementFactory();
        /// <summary>
        /// Receives the total from LatestAnnouncementList's GetList call; nothing else in this
        /// class reads it.
        /// </summary>
        int listcount = 0;

        /// <summary>
        /// 及时提醒的法律顾问案件数量
        /// </summary>
        public int FlgwRemindCount = 0;
        /// <summary>
        /// 未审合同的申请
        /// </summary>
        public int NoApprovedCaseCount = 0;
        /// <summary>
        /// 不归档的合同
        /// </summary>
        public int NoGuidangCaseCount = 0;
        /// <summary>
        /// 未审用印申请数量
        /// </summary>
        public int NoApprovedSealCount = 0;

        /// <summary>
        /// 全部案件
        /// </summary>
        public int TotalCaseCount
        {
            get
            {
                // Runs a fresh count query on every read and returns the int from RunStatSql.
                return casefac.RunStatSql("select count(*) from LawCase");
            }
        }

        /// <summary>
        /// 当年核发案件
        /// </summary>
        public int YearCaseCount
        {
            get
            {
                // The year is taken from the server clock when the property is read and
                // concatenated into the SQL, so the count rolls over at the server's new year.
                return casefac.RunStatSql("select count(*) from LawCase where year(createtime)=" + DateTime.Now.Year);
            }
        }

        /// <summary>
        /// 全部客户(累计)
        /// </summary>
        public int TotalClientCount
        {
            get
            {
                return casefac.RunStatSql("select count(*) from Client");
            }
        }

        /// <summary>
        /// 新增客户
        /// </summary>
        public int YearClientCount
        {
            get
            {
                return casefac.RunStatSql("select count(*) from Client where year(createtime)=" + DateTime.Now.Year);
            }
        }

        /// <summary>
        /// 请假/出差申请-未审申请
        /// </summary>
        public int NoApprovedVacateCount
        {
            get
            {
                // Rows with approved=0 are the ones counted as not yet reviewed.
                return casefac.RunStatSql("select count(*) from Vacate where approved=0");
            }
        }

        /// <summary>
        /// 发票开票申请-未审申请
        /// </summary>
        public int NoApprovedInvoiceCount
        {
            get
            {
                // opened=0 is the pending state, the one the invoice pages label 待处理; issued (1)
                // and declined (2) requests are not counted.
                return casefac.RunStatSql("select count(*) from Invoice where opened=0");
            }
        }

        /// <summary>
        /// 未审批合同
        /// </summary>
        public List<LawCaseModel> NoApprovedCaseList
        {
            get
            {
                // Fetches page 1 with 10 rows and no sort. NoApprovedCaseCount is passed by ref,
                // so reading this property refreshes that field.
                return casefac.GetList("approved=0", "", 1, 10, ref NoApprovedCaseCount);
            } 
        }

        /// <summary>
        /// 未归档合同
        /// </summary>
        public List<LawCaseModel> NoGuidangCaseList
        {
            get
            {
                // Approved cases whose stateid is outside the listed set; the ids are used exactly
                // as written. NoGuidangCaseCount is refreshed by ref on each read.
                return casefac.GetList("approved=1 and stateid not in (8,14,18,24,25,27,33,39,45)", "", 1, 10, ref NoGuidangCaseCount);
            }
        }

        /// <summary>
        /// 未审批用印申请
        /// </summary>
        public List<SealModel> NoApprovedSealList
        {
            get
            {
                return sealfac.GetList("approved=0", "", 1, 10, ref NoApprovedSealCount);
            }
        }

        /// <summary>
        /// 最新公告
        /// </summary>
        public List<AnnouncementModel> LatestAnnouncementList
        {
            get
            {
                // No filter, ordered by topnum ascending then aid descending, first 5 rows only.
                return annfac.GetList("", "topnum asc, aid desc", 1, 5, ref listcount);
            }
        }

        /// <summary>
        /// 消息提醒列表
        /// </summary>
        public List<WelcomePageRemindModel> RemindList
        {
            get
            {
                // This local casefac shadows the field of the same name, so the property works
                // with its own factory instance.
                var casefac = new LawCaseFactory();
                var rdfac = new RemindDateFactory();
                DateTime nowtime = DateTime.Now;
                // Shared as the ref total for every query below and never read afterwards, so its
                // final value reflects only the last query.
                int remindcount = 0;

                var list = new List<WelcomePageRemindModel>();
                                
                //检测法律顾问事项到期
                {
                    // The window is inclusive at both ends: the day difference from today's date
                    // to flgwendtime must be 0 to 30. An end date 30 days ahead matches, 31 days
                    // ahead does not. Only catid=4 rows are considered, at most 60.
                    var whereclause = string.Format("catid=4 and DateDiff(d,'{0}',flgwendtime) >=0 and DateDiff(d,'{0}',flgwendtime)<={1}",nowtime.ToString("yyyy-MM-dd"),30);
                    var flgw_list = rdfac.GetList(whereclause, "", 1, 60, ref remindcount);                    
                    foreach (var rd in flgw_list)
                    {
                        // Each reminder costs one GetById lookup; a reminder whose case no longer
                        // resolves is skipped silently.
                        var caseinfo = casefac.GetById(rd.cid);
                        if(caseinfo != null)
                        {
                            var rmodel = new WelcomePageRemindModel();
                            // The brief is HTML-encoded because the messages are used as markup,
                            // as the income reminder below shows with its literal font tag.
                            rmodel.RemindMsg = string.Format("[案件管理]‘{0}’的法律顾问服务将于'{1}'到期", HttpUtility.HtmlEncode(caseinfo.brief), rd.flgwendtime.ToString("yyyy-MM-dd"));
                            rmodel.catid = rd.catid;
                            rmodel.cid = rd.cid;
                            list.Add(rmodel);
                        }
                    }
                }

                //检测案件开庭提醒
                {                    
                    // Hearing dates from today through 7 days ahead, with no catid filter; the
                    // message keeps the time of day.
                    var whereclause = string.Format("DateDiff(d,'{0}',datekaiting) >=0 and DateDiff(d,'{0}',datekaiting)<={1}", nowtime.ToString("yyyy-MM-dd"), 7);
                    var kt_list = rdfac.GetList(whereclause, "", 1, 60, ref remindcount);
                    foreach (var rd in kt_list)
                    {
                        var caseinfo = casefac.GetById(rd.cid);
                        if (caseinfo != null)
                        {                           
                            var rmodel = new WelcomePageRemindModel();
                            rmodel.RemindMsg = string.Format("[案件管理]‘{0}’案件将于'{1}'开庭", HttpUtility.HtmlEncode(caseinfo.brief), rd.datekaiting.ToString("yyyy-MM-dd HH:mm"));
                            rmodel.catid = rd.catid;
                            rmodel.cid = rd.cid;
                            list.Add(rmodel);
                        }
                    }
                }

                //检测冻款/查封提醒
                {
                    // blockdepositsenddate from today through 30 days ahead, at most 60 rows.
                    var whereclause = string.Format("DateDiff(d,'{0}',blockdepositsenddate)>=0 and DateDiff(d,'{0}',blockdepositsenddate)<={1}", nowtime.ToString("yyyy-MM-dd"), 30);
                    var bdsd_list = rdfac.GetList(whereclause, "", 1, 60, ref remindcount);
                    foreach (var rd in bdsd_list)
                    {
                        var caseinfo = casefac.GetById(rd.cid);
                        if (caseinfo != null)
                        {                            
                            var rmodel = new WelcomePageRemindModel();
                            rmodel.RemindMsg = string.Format("[案件管理]‘{0}’案件的冻结银行存款将于'{1}'到期", HttpUtility.HtmlEncode(caseinfo.brief), rd.blockdepositsenddate.ToString("yyyy-MM-dd"));
                            rmodel.catid = rd.catid;
                            rmodel.cid = rd.cid;
                            list.Add(rmodel);
                        }
                    }
                }
                    
                //检测上诉截止日期
                {
                    // The DateDiff arguments are reversed here, so it counts days since
                    // datexuanpan: dates 0 to 8 days ago match. The shown deadline is datexuanpan
                    // plus 10 days, so a date 8 days ago matches and shows a deadline 2 days
                    // ahead, while 9 days ago no longer matches.
                    var whereclause = string.Format("DateDiff(d,datexuanpan,'{0}')>=0 and DateDiff(d,datexuanpan,'{0}')<={1}",nowtime.ToString("yyyy-MM-dd"),8);
                    var xs_list = rdfac.GetList(whereclause, "", 1, 20, ref remindcount);
                    foreach (var rd in xs_list)
                    {
                        var caseinfo = casefac.GetById(rd.cid);
                        if (caseinfo != null)
                        {                            
                            var rmodel = new WelcomePageRemindModel();
                            rmodel.RemindMsg =string.Format("案件‘{0}’的上诉截止日期将于'{1}'到期",HttpUtility.HtmlEncode(caseinfo.brief), rd.datexuanpan.AddDays(10).ToString("yyyy-MM-dd"));
                            rmodel.catid = rd.catid;
                            rmodel.cid = rd.cid;
                            list.Add(rmodel);
                        }
                    }
                }

                //检测举证期限
                {
                    // datejuzheng from today through 3 days ahead, at most 20 rows.
                    var whereclause = string.Format("DateDiff(d,'{0}',datejuzheng)>=0 and DateDiff(d,'{0}',datejuzheng)<={1}", nowtime.ToString("yyyy-MM-dd"), 3);
                    var jz_list = rdfac.GetList(whereclause, "", 1, 20, ref remindcount);
                    foreach (var rd in jz_list)
                    {
                        var caseinfo = casefac.GetById(rd.cid);
                        if (caseinfo != null)
                        {                            
                            var rmodel = new WelcomePageRemindModel();
                            rmodel.RemindMsg = string.Format("案件‘{0}’的举证时间将于'{1}'到期", HttpUtility.HtmlEncode(caseinfo.brief), rd.datejuzheng.ToString("yyyy-MM-dd HH:mm"));
                            rmodel.catid = rd.catid;
                            rmodel.cid = rd.cid;
                            list.Add(rmodel);
                        }
                    }
                }

                //检测收入审核
                {
                    var iefac = new IncomeExpenseFactory();
                    // Income entries (ietype=1) with verify=0, at most 5. They are not tied to a
                    // case, so no case lookup or null check is done.
                    var whereclause = string.Format("ietype=1 and verify=0");
                    var iflag_list = iefac.GetList(whereclause,"", 1, 5, ref remindcount);
                    foreach(var item in iflag_list)
                    {
                        var rmodel = new WelcomePageRemindModel();
                        // Only the remark, category and amount text is encoded. The second
                        // argument is literal HTML, so it is kept outside the encoder.
                        rmodel.RemindMsg = string.Format("[财务管理]‘{0}’的收入‘{1}’", HttpUtility.HtmlEncode(item.remark + "(" + item.iecate + item.moneycount.ToString() + ")")
                            , "<font color=green>等待处理中</font>");
                        // Income reminders open the list page directly instead of a modal. The
                        // case reminders above set neither IsModalView nor ViewUrl.
                        rmodel.IsModalView = false;
                        rmodel.ViewUrl = "incomeexpenselist.aspx?ietype=1";
                        list.Add(rmodel);
                    }
                }

                // Messages come out grouped in the order of the blocks above, with no sorting or
                // de-duplication. A case with several matching dates appears once per match.
                return list;
            }
        }

        /// <summary>
        /// 及时提醒的法律顾问案件
        /// </summary>
        public List<LawCaseModel> FlgwRemindList
        {
            get
            {
                // Returns the matching case ids as a string that is spliced into an in (...) list
                // below, and writes the total into FlgwRemindCount by ref.
                var idlist = RemindDateBLL.Get30dayFlgwIds(4, 10, ref FlgwRemindCount);
                if (string.IsNullOrEmpty(idlist))
                {
                    // An empty id string would build "cid in ()", so this case returns an empty
                    // list without querying.
                    return new List<LawCaseModel>();
                }
                else
                {
                    int casecount = 0;
                    // casecount is discarded; the reminder total lives in FlgwRemindCount.
                    return casefac.GetList("cid in (" + idlist + ")", "", 1, 10, ref casecount);
                }
            }
        }

        /// <summary>
        /// 返回法律顾问类别的案件提醒日期
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetFlgwEnddate(LawCaseModel info)
        {
            // extmodelxml is deserialized as LawCaseFlgwModel. The as cast turns a null result, or
            // one of another type, into null, and that gives an empty string.
            var dbmodel = SerializeHelper.LoadFromXml(typeof(LawCaseFlgwModel), info.extmodelxml) as LawCaseFlgwModel;
            if (dbmodel != null)
            {
                return dbmodel.endtime.ToString("yyyy-MM-dd");
            }
            else
            {
                return "";
            }
        }

    }
}
