/*
 * Keeps one reminder-date record per case id and sends deadline reminders to a case's lawyer and
 * co-lawyer by SMS and WeChat. The AddOrUpdate methods deserialize the case-type details from the
 * case's extmodelxml and copy their dates into the record. They insert a new record when GetById
 * finds none. The Send methods compare incoming dates with the stored record and notify only on a
 * change, so they must run before the matching AddOrUpdate saves the new dates. Get30dayFlgwIds
 * queries the same records for deadlines due soon, and GetClientName supplies the client name used
 * in every message.
 */
namespace LawOA.Core
{
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// All members are static, and each call builds its own factories, so no state is kept between
    /// calls.
    /// </summary>
    public class RemindDateBLL
    {
        /// <summary>
        /// 提醒日期中增加反律师函截止日期
        /// </summary>
        public static void RemindFlgwEnddate(int cid, int catid, DateTime enddate)
        {
            // UtilHelper.MinDateTime marks an unset date. Passing it leaves any stored record
            // untouched rather than clearing the field.
            if (enddate != UtilHelper.MinDateTime)
            {
                RemindDateFactory df = new RemindDateFactory();
                // The record is keyed by case id, so one row holds all reminder dates of a case.
                // On update only flgwendtime changes, and the other dates keep their stored
                // values.
                RemindDateModel ei = df.GetById(cid);
                if (ei == null)
                {
                    ei = new RemindDateModel();
                    ei.cid = cid;
                    ei.catid = catid;
                    ei.flgwendtime = enddate;
                    df.Insert(ei);
                }
                else
                {
                    ei.flgwendtime = enddate;
                    df.Update(ei);
                }
            }
        }

        /// <summary>
        /// 提醒日期中增加冻结财产反担保截止日期
        /// </summary>
        public static void RemindBlockdepositsenddate(int cid, int catid, DateTime enddate)
        {
            // Same insert-or-update pattern as RemindFlgwEnddate, applied to blockdepositsenddate;
            // an unset date writes nothing.
            if (enddate != UtilHelper.MinDateTime)
            {
                RemindDateFactory df = new RemindDateFactory();
                RemindDateModel ei = df.GetById(cid);
                if (ei == null)
                {
                    ei = new RemindDateModel();
                    ei.cid = cid;
                    ei.catid = catid;
                    ei.blockdepositsenddate = enddate;
                    df.Insert(ei);
                }
                else
                {
                    ei.blockdepositsenddate = enddate;
                    df.Update(ei);
                }
            }
        }

        /// <summary>
        /// 立案后新建案件后短信提醒所有律师
        /// </summary>
        public static void SendNewCaseRemind(LawCaseModel info)
        {
            // The SMS helper runs first, then the WeChat helper, both with the same case.
            SmsHelper.SendNewCaseRemind(info);
            WxMsgHelper.SendNewCaseRemind(info);
        }

        /// <summary>
        /// 增加或更新行政案件日期提醒
        /// </summary>
        public static void AddOrUpdateXzDate(LawCaseModel lcm)
        {
            // If the XML yields null, no record is written or changed.
            LawCaseXzModel ei = (LawCaseXzModel)SerializeHelper.LoadFromXml(typeof(LawCaseXzModel), lcm.extmodelxml);
            if (ei == null)
            {
                return;
            }
            RemindDateFactory df = new RemindDateFactory();
            RemindDateModel rdm = df.GetById(lcm.cid);
            if (rdm == null)
            {
                rdm = new RemindDateModel();
                rdm.cid = lcm.cid;
                rdm.catid = lcm.catid;
                rdm.blockdepositsenddate = ei.blockdepositsenddate;
                // When stagedesc contains 二审, the judgment and ruling receipt dates are saved as
                // MinDateTime, which clears them; otherwise they are copied. For example, a 二审
                // stage with a ruling date set still stores MinDateTime for both dates.
                rdm.lingqupanjuedate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqupanjuedate;
                rdm.lingqucaidingdate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqucaidingdate;
                rdm.datejuzheng = ei.datejuzheng;
                rdm.datekaiting = ei.datekaiting;
                df.Insert(rdm);
            }
            else
            {
                // Update overwrites all five dates from the XML, including any
                // blockdepositsenddate written earlier by RemindBlockdepositsenddate.
                rdm.blockdepositsenddate = ei.blockdepositsenddate;
                rdm.lingqupanjuedate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqupanjuedate;
                rdm.lingqucaidingdate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqucaidingdate;
                rdm.datejuzheng = ei.datejuzheng;
                rdm.datekaiting = ei.datekaiting;
                df.Update(rdm);
            }
        }

        /// <summary>
        /// 增加或更新民事案件日期提醒
        /// </summary>
        public static void AddOrUpdateMsDate(LawCaseModel lcm)
        {
            // Same flow as AddOrUpdateXzDate but with the civil-case model; the copied fields and
            // the 二审 rule are identical.
            LawCaseMsModel ei = (LawCaseMsModel)SerializeHelper.LoadFromXml(typeof(LawCaseMsModel), lcm.extmodelxml);
            if (ei == null)
            {
                return;
            }
            RemindDateFactory df = new RemindDateFactory();
            RemindDateModel rdm = df.GetById(lcm.cid);
            if (rdm == null)
            {
                rdm = new RemindDateModel();
                rdm.cid = lcm.cid;
                rdm.catid = lcm.catid;
                rdm.blockdepositsenddate = ei.blockdepositsenddate;
                rdm.lingqupanjuedate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqupanjuedate;
                rdm.lingqucaidingdate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqucaidingdate;
                rdm.datejuzheng = ei.datejuzheng;
                rdm.datekaiting = ei.datekaiting;
                df.Insert(rdm);
            }
            else
            {
                rdm.blockdepositsenddate = ei.blockdepositsenddate;
                rdm.lingqupanjuedate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqupanjuedate;
                rdm.lingqucaidingdate = ei.stagedesc.IndexOf("二审") >= 0 ? UtilHelper.MinDateTime : ei.lingqucaidingdate;
                rdm.datejuzheng = ei.datejuzheng;
                rdm.datekaiting = ei.datekaiting;
                df.Update(rdm);
            }
        }

        /// <summary>
        /// 增加或更新刑事申诉案件
        /// </summary>
        public static void AddOrUpdateXsDate(LawCaseModel lcm)
        {
            // Only the sentencing and hearing dates are copied for this case type, and no 二审 check
            // applies here.
            LawCaseXsModel ei = (LawCaseXsModel)SerializeHelper.LoadFromXml(typeof(LawCaseXsModel), lcm.extmodelxml);
            if (ei == null)
            {
                return;
            }
            RemindDateFactory df = new RemindDateFactory();
            RemindDateModel rdm = df.GetById(lcm.cid);
            if (rdm == null)
            {
                rdm = new RemindDateModel();
                rdm.cid = lcm.cid;
                rdm.catid = lcm.catid;
                rdm.datexuanpan = ei.datexuanpan;
                rdm.datekaiting = ei.datekaiting;
                df.Insert(rdm);
            }
            else
            {
                // Other dates already on the record, such as flgwendtime, are left as stored.
                rdm.datexuanpan = ei.datexuanpan;
                rdm.datekaiting = ei.datekaiting;
                df.Update(rdm);
            }
        }

        /// <summary>
        /// 民事案件短信提醒
        /// </summary>
        public static void SendMsLqpjAndLqcdSMS(LawCaseModel lcm, LawCaseMsModel ei)
        {
            RemindDateFactory df = new RemindDateFactory();
            LawyerFactory lf = new LawyerFactory();
            // A reminder needs a stage without 二审 and both receipt dates set. If either date is
            // MinDateTime, nothing is sent.
            if (ei.stagedesc.IndexOf("二审") < 0 && ei.lingqupanjuedate != UtilHelper.MinDateTime
                && ei.lingqucaidingdate != UtilHelper.MinDateTime)
            {
                RemindDateModel orm = df.GetById(lcm.cid);
                if (orm == null)
                {
                    // With no stored record, a fresh model stands in, so the check below compares
                    // against its initial values.
                    orm = new RemindDateModel();
                }
                // A reminder goes out only when either stored date differs from the incoming one,
                // so saving the same dates again does not resend. Calling this after
                // AddOrUpdateMsDate has already stored the new dates would find no change.
                if (orm.lingqucaidingdate != ei.lingqucaidingdate || orm.lingqupanjuedate != ei.lingqupanjuedate)
                {
                    // Deadlines count from the receipt dates: judgment plus 14 days, ruling plus 9
                    // days. For example, a judgment received on day 1 and a ruling on day 3 give
                    // deadlines on day 15 and day 12.
                    DateTime pjenddate = ei.lingqupanjuedate.AddDays(14);
                    DateTime cdenddate = ei.lingqucaidingdate.AddDays(9);
                    LawyerModel lm = lf.GetById(lcm.lawyerid);
                    LawyerModel colm = lf.GetById(lcm.colawyerid);
                    // If neither lawyer is found, the method returns before any SMS or WeChat
                    // message is sent.
                    if (lm == null && colm == null)
                    {
                        return;
                    }
                    //短信
                    string templateid = "SMS_171854334";
                    // The JSON keys must match the variable names in the SMS template. The brief and
                    // client name are escaped, so a quote or backslash in them keeps the JSON valid.
                    string json = "{\"sn\":\"" + lcm.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\", \"pjenddate\":\"" + pjenddate.ToString("yyyy年MM月dd日") + "\", \"cdenddate\":\"" + cdenddate.ToString("yyyy年MM月dd日") + "\"}";
                    // Each lawyer who was found gets the same template and payload at their own
                    // mobile number; a missing lawyer is skipped.
                    if (lm != null)
                    {
                        AliyunHelper.SendSms(lm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    json = "{\"sn\":\"" + lcm.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\", \"pjenddate\":\"" + pjenddate.ToString("yyyy年MM月dd日") + "\", \"cdenddate\":\"" + cdenddate.ToString("yyyy年MM月dd日") + "\"}";
                    if (colm != null)
                    {
                        AliyunHelper.SendSms(colm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    //微信
                    string title = "判决与裁定上诉截止日期提醒";
                    string content = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件的判决与裁定上诉截止日期提醒。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />判决上诉截止日期：{4}<br />裁定上诉截止日期：{5}";
                    // {0} is today's date. The deadlines use yyyy-MM-dd here, while the SMS uses
                    // the Chinese date format.
                    content = string.Format(content, DateTime.Now.ToString("yyyy年MM月dd日"), lcm.serialnumber, lcm.brief, GetClientName(lcm), pjenddate.ToString("yyyy-MM-dd"), cdenddate.ToString("yyyy-MM-dd"));
                    // A missing lawyer is passed as an empty WeChat id, so one SendMsg call covers
                    // both recipients.
                    string userid = lm != null ? lm.qywxid : "";
                    string coid = colm != null ? colm.qywxid : "";
                    WxMsgHelper.SendMsg(userid, title, content, "", coid, null);
                }
            }
        }

        /// <summary>
        /// 行政案件短信提醒
        /// </summary>
        public static void SendXzLqpjAndLqcdSMS(LawCaseModel lcm, LawCaseXzModel ei)
        {
            // Same rules as SendMsLqpjAndLqcdSMS, applied to administrative cases: no 二审 stage,
            // both dates set, a change from the stored record, and deadlines of 14 and 9 days.
            RemindDateFactory df = new RemindDateFactory();
            LawyerFactory lf = new LawyerFactory();
            if (ei.stagedesc.IndexOf("二审") < 0 && ei.lingqupanjuedate != UtilHelper.MinDateTime
                && ei.lingqucaidingdate != UtilHelper.MinDateTime)
            {
                RemindDateModel orm = df.GetById(lcm.cid);
                if (orm == null)
                {
                    orm = new RemindDateModel();
                }
                if (orm.lingqucaidingdate != ei.lingqucaidingdate || orm.lingqupanjuedate != ei.lingqupanjuedate)
                {
                    DateTime pjenddate = ei.lingqupanjuedate.AddDays(14);
                    DateTime cdenddate = ei.lingqucaidingdate.AddDays(9);
                    LawyerModel lm = lf.GetById(lcm.lawyerid);
                    LawyerModel colm = lf.GetById(lcm.colawyerid);
                    if (lm == null && colm == null)
                    {
                        return;
                    }
                    //短信
                    string templateid = "SMS_171854334";
                    // The keys match the civil-case payload because both methods send the same
                    // template.
                    string json = "{\"sn\":\"" + lcm.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\",\"pjenddate\":\"" + pjenddate.ToString("yyyy年MM月dd日") + "\", \"cdenddate\":\"" + cdenddate.ToString("yyyy年MM月dd日") + "\"}";
                    if (lm != null)
                    {
                        AliyunHelper.SendSms(lm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    json = "{\"sn\":\"" + lcm.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\",\"pjenddate\":\"" + pjenddate.ToString("yyyy年MM月dd日") + "\", \"cdenddate\":\"" + cdenddate.ToString("yyyy年MM月dd日") + "\"}";
                    if (colm != null)
                    {
                        AliyunHelper.SendSms(colm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    //微信
                    string title = "判决与裁定上诉截止日期提醒";
                    string content = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件的判决与裁定上诉截止日期提醒。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />判决上诉截止日期：{4}<br />裁定上诉截止日期：{5}";
                    content = string.Format(content, DateTime.Now.ToString("yyyy年MM月dd日"), lcm.serialnumber, lcm.brief, GetClientName(lcm), pjenddate.ToString("yyyy-MM-dd"), cdenddate.ToString("yyyy-MM-dd"));
                    string userid = lm != null ? lm.qywxid : "";
                    string coid = colm != null ? colm.qywxid : "";
                    WxMsgHelper.SendMsg(userid, title, content, "", coid, null);
                }
            }
        }

        /// <summary>
        /// 申诉案件短信提醒
        /// </summary>
        public static void SendXsXprqSms(LawCaseModel lcm, LawCaseXsModel ei)
        {
            RemindDateFactory df = new RemindDateFactory();
            LawyerFactory lf = new LawyerFactory();
            // Only a set sentencing date outside a 二审 stage can trigger this reminder, and only
            // when it differs from the stored datexuanpan.
            if (ei.stagedesc.IndexOf("二审") < 0 && ei.datexuanpan != UtilHelper.MinDateTime)
            {
                RemindDateModel orm = df.GetById(lcm.cid);
                if (orm == null)
                {
                    orm = new RemindDateModel();
                }
                if (orm.datexuanpan != ei.datexuanpan)
                {
                    // The appeal deadline is the sentencing date plus 10 days; for example,
                    // sentencing on day 5 gives a deadline on day 15.
                    DateTime enddate = ei.datexuanpan.AddDays(10);
                    LawyerModel lm = lf.GetById(lcm.lawyerid);
                    LawyerModel colm = lf.GetById(lcm.colawyerid);
                    if (lm == null && colm == null)
                    {
                        return;
                    }
                    //短信
                    string templateid = "SMS_171854329";
                    string catname = "上诉截止日期";
                    string json;
                    // This template includes the recipient's username, so the payload is built
                    // separately for each lawyer. catname is a fixed literal.
                    if (lm != null)
                    {
                        json = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(lm.username) + "\", \"sn\":\"" + lcm.serialnumber + "\",\"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\", \"catname\":\"" + catname + "\",\"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\", \"enddate\":\"" + enddate.ToString("yyyy年MM月dd日") + "\"}";
                        AliyunHelper.SendSms(lm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    if (colm != null)
                    {
                        json = "{\"username\":\"" + HttpUtility.JavaScriptStringEncode(colm.username) + "\",\"sn\":\"" + lcm.serialnumber + "\", \"brief\":\"" + HttpUtility.JavaScriptStringEncode(lcm.brief) + "\", \"catname\":\"" + catname + "\", \"clientname\":\"" + HttpUtility.JavaScriptStringEncode(GetClientName(lcm)) + "\",\"enddate\":\"" + enddate.ToString("yyyy年MM月dd日") + "\"}";
                        AliyunHelper.SendSms(colm.mobile, templateid, json, ConfigHelper.Instance());
                    }
                    //微信
                    string title = "上诉截止日期提醒";
                    string content = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个案件的上诉截止日期提醒。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />上诉截止日期：{4}";
                    content = string.Format(content, DateTime.Now.ToString("yyyy年MM月dd日"), lcm.serialnumber, lcm.brief, GetClientName(lcm), enddate.ToString("yyyy-MM-dd"));
                    string userid = lm != null ? lm.qywxid : "";
                    string coid = colm != null ? colm.qywxid : "";
                    WxMsgHelper.SendMsg(userid, title, content, "", coid, null);
                }
            }
        }

        /// <summary>
        /// 获取30天内的反律师函案件
        /// </summary>
        public static string Get30dayFlgwIds(int catid, int count, ref int totalcount)
        {
            #region
            RemindDateFactory sf = new RemindDateFactory();
            // The number of days from today to flgwendtime must lie in 0..30. A deadline due today
            // or in 30 days matches; one due in 31 days or already past does not.
            string strwhere = "catid=" + catid + " and DATEDIFF(d,getdate(),flgwendtime) >=0 and DATEDIFF(d,getdate(),flgwendtime)<=30";
            // Only the first page of count rows is returned, sorted by nearest deadline.
            // totalcount is set through ref to the number of all matching rows.
            List<RemindDateModel> lst = sf.Db.Queryable<RemindDateModel>().Where(strwhere).OrderBy("flgwendtime asc").ToPageList(1,count,ref totalcount);
            string c = "";
            string sz = "";
            // Ids are joined with commas and no trailing separator, for example 3,8,12. An empty
            // result gives an empty string.
            foreach (RemindDateModel item in lst)
            {
                sz += c + item.cid;
                c = ",";
            }
            return sz;
            #endregion
        }

        /// <summary>
        /// 获取委托人名字
        /// </summary>
        public static string GetClientName(LawCaseModel lcm)
        {
            if (lcm == null)
            {
                return "";
            }
            // A case id of -1 yields an empty name without any lookup.
            if (lcm.cid == -1)
            {
                return "";
            }
            // A clientid of -1 means the case stores the name itself. Any other id is looked up,
            // and an id with no matching client also yields an empty string.
            if (lcm.clientid == -1)
            {
                return lcm.clientname;
            }
            ClientFactory sf = new ClientFactory();
            ClientModel scm = sf.GetById(lcm.clientid);
            if (scm != null)
            {
                return scm.clientname;
            }
            return "";
        }
    }
}
