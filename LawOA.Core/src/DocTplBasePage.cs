/*
 * Builds and saves the field values for a contract template page tied to a case. Page_Load first
 * requires a logged-in user at Lawyer level or higher. With action "save" it stores every posted
 * form field as one JSON string under the case and template ids; otherwise it fills _tplnv for
 * display. On display a saved JSON record wins outright, and without one the defaults come from
 * the document number, the current year and one Fill* method chosen by the case category.
 * OpDictValue then reads _tplnv one field at a time, HTML-encoding each value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LawOA.Core
{
    /// <summary>
    /// 合同范本基模
    /// </summary>
    public class DocTplBasePage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirects to the login page unless the cookie user's stored level is at least Lawyer
            // (3). On success loginLawyer is set to that user, and it is used below as the saving
            // lawyer.
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            string action = RequestHelper.GetString("action");
            CaseDocFactory ctdfac = new CaseDocFactory();
            if(action == "save")
            {
                // Every posted form field is captured, not only known template fields, so whatever
                // inputs the page posts are what gets restored on the next load.
                string jsonstr = SerializeHelper.JsonSerializer(RequestHelper.FormToDict());
                // Upsert keyed by (case id, template id): an existing record is updated in place,
                // otherwise a new one is inserted. The saving lawyer replaces any earlier
                // lawyerid.
                CaseDocModel info = ctdfac.GetByCTID(tplcid, tplid);
                bool exists = true;
                if (info == null)
                {
                    info = new CaseDocModel();
                    exists = false;
                }
                info.caseid = tplcid;
                info.tplid = tplid;
                info.lawyerid = loginLawyer.lid;
                info.docxml = jsonstr;

                if (exists)
                    ctdfac.Update(info);
                else
                    ctdfac.Insert(info);

                // Shows the success message by script and sends the browser to ../casedoc.aspx for
                // the same cid.
                UtilHelper.OutputJsTip(this.Page, "保存合同范文成功！", "../casedoc.aspx?cid=" + tplcid);
            }
            else
            {
                // A stored record with non-empty JSON replaces the defaults completely, so later
                // edits to the case do not show up once a template has been saved.
                CaseDocModel info = ctdfac.GetByCTID(tplcid, tplid);
                if (info != null && info.docxml != "")
                {
                    Dictionary<string, string> dic = SerializeHelper.JsonDeserialize<Dictionary<string, string>>(info.docxml);
                    // If deserialization yields null, _tplnv stays the empty dictionary and every
                    // field renders blank.
                    if (dic != null)
                        _tplnv = dic;
                }
                else
                {
                    // Dictionary.Add throws on a duplicate key, so the keys added here and in the
                    // Fill* methods must all differ. Each Fill* method adds each of its keys at
                    // most once.
                    _tplnv.Add("第几号", GetDocNo);
                    // Takes the characters at index 2 and 3 of the year string, which are the last
                    // two digits of any four-digit year.
                    _tplnv.Add("发函年", DateTime.Now.Year.ToString().Substring(2, 2));
                    LawCaseModel cinfo = lcfac.GetById(tplcid);
                    // A missing case maps to -1. Like any category other than 0, 1, 3, 4 and 8, it
                    // adds nothing beyond the number and year, so the remaining fields render
                    // blank.
                    switch (cinfo != null ? cinfo.catid : -1)
                    {
                        case 0:
                            FillMsData(cinfo);
                            break;
                        case 1:
                            FillXzData(cinfo);
                            break;
                        case 3:
                            FillXsData(cinfo);
                            break;
                        case 4:
                            FillFlgwData(cinfo);
                            break;
                        case 8:
                            FillZxflfwData(cinfo);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value HTML-encoded, with each space turned into three non-breaking space
        /// entities, e.g. "a b" becomes "a&amp;nbsp;&amp;nbsp;&amp;nbsp;b". Encoding runs first so
        /// the added entities are not escaped again. An unknown name gives an empty string.
        /// </summary>
        public string OpDictValue(string fn)
        {
            if (_tplnv.ContainsKey(fn))
                return HttpUtility.HtmlEncode(_tplnv[fn]).Replace(" ","&nbsp;&nbsp;&nbsp;");
            else
                return string.Empty;
        }

        #region property

        /// <summary>
        /// 案件ID
        /// </summary>
        public int tplcid
        {
            // Read from the query string through RequestHelper on every access, with 0 as the
            // fallback. It is the case id used for the lookup, the save and the document number.
            get { return RequestHelper.GetInt("cid", 0); }
        }

        /// <summary>
        /// 合同范本范本ID
        /// </summary>
        public int tplid
        {
            // Read the same way as tplcid; together with it, this value selects the saved record.
            get { return RequestHelper.GetInt("tplid", 0); }
        }

        /// <summary>
        /// 合同范本标识
        /// </summary>
        public string GetDocNo
        {
            get
            {
                // Makes a new DocYearFactory call on every read, and Page_Load reads it only when
                // no saved record exists.
                DocYearFactory fac = new DocYearFactory();
                return fac.GetDocNo(tplcid);
            }
        }

        /// <summary>
        /// Map from placeholder name to value, shared by Page_Load, the Fill* methods and
        /// OpDictValue. It starts empty, so entries that are never added render blank.
        /// </summary>
        Dictionary<string, string> _tplnv = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// Data access objects created per page instance and used by Page_Load and the Fill*
        /// methods.
        /// </summary>
        LawCaseFactory lcfac = new LawCaseFactory();
        LawyerFactory lawyerfac = new LawyerFactory();
        ClientFactory clifac = new ClientFactory();
        /// <summary>
        /// 民商案件
        /// </summary>
        private void FillMsData(LawCaseModel info)
        {
            _tplnv.Add("案由", info.brief);
            _tplnv.Add("对方当事人", info.opposingpartyname);
            // When the client record exists, nine client fields are added. Otherwise only the
            // three name keys are filled from the case's own clientname, and the contact fields
            // stay blank.
            ClientModel cm = clifac.GetById(info.clientid);
            if (cm != null)
            {
                _tplnv.Add("甲方委托人", cm.clientname);
                _tplnv.Add("委托人", cm.clientname);
                _tplnv.Add("甲方", cm.clientname);
                _tplnv.Add("法定代表人", cm.legalrepresentative);
                _tplnv.Add("甲方地址", cm.address);
                _tplnv.Add("甲方联系人", cm.clientlinkman);
                _tplnv.Add("甲方电话", cm.tel);
                _tplnv.Add("甲方电子邮件", cm.email);
                _tplnv.Add("甲方传真", cm.fax);
            }
            else
            {
                _tplnv.Add("甲方委托人", info.clientname);
                _tplnv.Add("委托人", info.clientname);
                _tplnv.Add("甲方", info.clientname);
            }
            
            LawyerModel lm = lawyerfac.GetById(info.lawyerid);
            if (lm != null)
            {
                // The main lawyer goes under two keys so templates using either name get a value.
                // The co-lawyer goes under a third key, and only if found.
                _tplnv.Add("指派律师1", lm.username);
                _tplnv.Add("指派律师", lm.username);
            }
            LawyerModel colm = lawyerfac.GetById(info.colawyerid);
            if (colm != null)
                _tplnv.Add("指派律师2", colm.username);

            // Category details are stored as XML in extmodelxml and read into LawCaseMsModel. When
            // that yields null, the case number and intake date are left out.
            LawCaseMsModel msinfo = (LawCaseMsModel)SerializeHelper.LoadFromXml(typeof(LawCaseMsModel), info.extmodelxml);
            if (msinfo != null)
            {
                _tplnv.Add("案号", msinfo.fayuancaseno);
                // UtilHelper.MinDateTime marks an unset date, so nothing is shown instead of that
                // value formatted. A set date uses a four-digit year and a two-digit month and day
                // with Chinese separators.
                if (msinfo.dateshouan != UtilHelper.MinDateTime)
                {
                    _tplnv.Add("收案时间", msinfo.dateshouan.ToString("yyyy年MM月dd日"));
                }
            }

        }

        /// <summary>
        /// 行政案件
        /// </summary>
        private void FillXzData(LawCaseModel info)
        {
            _tplnv.Add("案由", info.brief);
            _tplnv.Add("对方当事人", info.opposingpartyname);
            ClientModel cm = clifac.GetById(info.clientid);
            if (cm != null)
            {
                _tplnv.Add("甲方委托人", cm.clientname);
                _tplnv.Add("委托人", cm.clientname);
                _tplnv.Add("甲方", cm.clientname);
                _tplnv.Add("法定代表人", cm.legalrepresentative);
                _tplnv.Add("甲方地址", cm.address);
                _tplnv.Add("甲方联系人", cm.clientlinkman);
                _tplnv.Add("甲方电话", cm.tel);
                _tplnv.Add("甲方电子邮件", cm.email);
                _tplnv.Add("甲方传真", cm.fax);
            }
            else
            {
                _tplnv.Add("甲方委托人", info.clientname);
                _tplnv.Add("委托人", info.clientname);
                _tplnv.Add("甲方", info.clientname);
            }
            
            LawyerModel lm = lawyerfac.GetById(info.lawyerid);
            if (lm != null)
            {
                _tplnv.Add("指派律师1", lm.username);
                _tplnv.Add("指派律师", lm.username);
            }
            LawyerModel colm = lawyerfac.GetById(info.colawyerid);
            if (colm != null)
                _tplnv.Add("指派律师2", colm.username);

            LawCaseXzModel xzinfo = (LawCaseXzModel)SerializeHelper.LoadFromXml(typeof(LawCaseXzModel), info.extmodelxml);
            if (xzinfo != null)
            {
                _tplnv.Add("案号", xzinfo.fayuancaseno);
                // The plain amount is added whenever the XML loads. The in-words form appears only
                // for a positive fee, with every "元" removed from the UtilHelper.AmountToWords
                // output.
                _tplnv.Add("代理费小写", xzinfo.lvshifei.ToString());
                if (xzinfo.lvshifei > 0)
                {
                    _tplnv.Add("代理费", UtilHelper.AmountToWords(xzinfo.lvshifei).Replace("元", ""));
                }
                if (xzinfo.dateshouan != UtilHelper.MinDateTime)
                {
                    _tplnv.Add("收案时间", xzinfo.dateshouan.ToString("yyyy年MM月dd日"));
                }
            }

        }
        
        /// <summary>
        /// 刑事案件
        /// </summary>
        private void FillXsData(LawCaseModel info)
        {
            _tplnv.Add("案由", info.brief);
            // In this category the opposing party name goes under 执法机关 instead of 对方当事人.
            _tplnv.Add("执法机关", info.opposingpartyname);
            ClientModel cm = clifac.GetById(info.clientid);
            if (cm != null)
            {
                _tplnv.Add("甲方委托人", cm.clientname);
                _tplnv.Add("委托人", cm.clientname);
                _tplnv.Add("甲方", cm.clientname);
                _tplnv.Add("法定代表人", cm.legalrepresentative);
                _tplnv.Add("甲方地址", cm.address);
                _tplnv.Add("甲方联系人", cm.clientlinkman);
                _tplnv.Add("甲方电话", cm.tel);
                _tplnv.Add("甲方电子邮件", cm.email);
                _tplnv.Add("甲方传真", cm.fax);
            }
            else
            {
                _tplnv.Add("甲方委托人", info.clientname);
                _tplnv.Add("委托人", info.clientname);
                _tplnv.Add("甲方", info.clientname);
            }
            
            LawyerModel lm = lawyerfac.GetById(info.lawyerid);
            if (lm != null)
            {
                _tplnv.Add("指派律师1", lm.username);
                _tplnv.Add("指派律师", lm.username);
            }
            LawyerModel colm = lawyerfac.GetById(info.colawyerid);
            if (colm != null)
                _tplnv.Add("指派律师2", colm.username);
            
            // Only the court case number is taken from LawCaseXsModel.
            LawCaseXsModel xsinfo = (LawCaseXsModel)SerializeHelper.LoadFromXml(typeof(LawCaseXsModel), info.extmodelxml);
            if (xsinfo != null)
            {
                _tplnv.Add("案号", xsinfo.fayuancaseno);
            }

        }

        /// <summary>
        /// 法律顾问
        /// </summary>
        private void FillFlgwData(LawCaseModel info)
        {
            _tplnv.Add("案由", info.brief);
            ClientModel cm = clifac.GetById(info.clientid);
            if (cm != null)
            {
                _tplnv.Add("甲方委托人", cm.clientname);
                _tplnv.Add("委托人", cm.clientname);
                _tplnv.Add("甲方", cm.clientname);
                _tplnv.Add("法定代表人", cm.legalrepresentative);
                _tplnv.Add("甲方地址", cm.address);
                _tplnv.Add("甲方联系人", cm.clientlinkman);
                _tplnv.Add("甲方电话", cm.tel);
                _tplnv.Add("甲方电子邮件", cm.email);
                _tplnv.Add("甲方传真", cm.fax);
            }
            else
            {
                _tplnv.Add("甲方委托人", info.clientname);
                _tplnv.Add("委托人", info.clientname);
                _tplnv.Add("甲方", info.clientname);
            }
            LawyerModel lm = lawyerfac.GetById(info.lawyerid);
            // This category uses the 委派律师 key and adds no co-lawyer entry.
            if (lm != null)
                _tplnv.Add("委派律师", lm.username);

            LawCaseFlgwModel flginfo = (LawCaseFlgwModel)SerializeHelper.LoadFromXml(typeof(LawCaseFlgwModel), info.extmodelxml);
            if (flginfo != null)
            {
                _tplnv.Add("顾问费小写", flginfo.lvshifei.ToString());
                // The in-words fee appears only above 10000, with every "万元" removed from the
                // AmountToWords text. A fee of 10000 or less leaves only 顾问费小写.
                if (flginfo.lvshifei > 10000)
                {
                    _tplnv.Add("顾问费", UtilHelper.AmountToWords(flginfo.lvshifei).Replace("万元", ""));
                }
                if (flginfo.starttime != UtilHelper.MinDateTime)
                {
                    // Start and end dates are split into separate year, month and day entries
                    // without zero padding, e.g. month 3 gives "3". A side left at MinDateTime
                    // adds none of its three keys.
                    _tplnv.Add("合同开始年", flginfo.starttime.Year.ToString());
                    _tplnv.Add("合同开始月", flginfo.starttime.Month.ToString());
                    _tplnv.Add("合同开始日", flginfo.starttime.Day.ToString());
                }
                if (flginfo.endtime != UtilHelper.MinDateTime)
                {
                    _tplnv.Add("合同结束年", flginfo.endtime.Year.ToString());
                    _tplnv.Add("合同结束月", flginfo.endtime.Month.ToString());
                    _tplnv.Add("合同结束日", flginfo.endtime.Day.ToString());
                }
            }

        }

        /// <summary>
        /// 专项法律服务
        /// </summary>
        private void FillZxflfwData(LawCaseModel info)
        {
            _tplnv.Add("案由", info.brief);
            ClientModel cm = clifac.GetById(info.clientid);
            if (cm != null)
            {
                _tplnv.Add("甲方委托人", cm.clientname);
                _tplnv.Add("委托人", cm.clientname);
                _tplnv.Add("甲方", cm.clientname);
                _tplnv.Add("法定代表人", cm.legalrepresentative);
                _tplnv.Add("甲方地址", cm.address);
                _tplnv.Add("甲方联系人", cm.clientlinkman);
                _tplnv.Add("甲方电话", cm.tel);
                _tplnv.Add("甲方电子邮件", cm.email);
                _tplnv.Add("甲方传真", cm.fax);
            }
            else
            {
                _tplnv.Add("甲方委托人", info.clientname);
                _tplnv.Add("委托人", info.clientname);
                _tplnv.Add("甲方", info.clientname);
            }
            // Only the main lawyer is added, and only under 指派律师.
            LawyerModel lm = lawyerfac.GetById(info.lawyerid);
            if (lm != null)
                _tplnv.Add("指派律师", lm.username);

            LawCaseZxflfwModel zxflfwinfo = (LawCaseZxflfwModel)SerializeHelper.LoadFromXml(typeof(LawCaseZxflfwModel), info.extmodelxml);
            if (zxflfwinfo != null)
            {
                _tplnv.Add("律师费小写", zxflfwinfo.lvshifei.ToString());
                // As in FillXzData, a positive fee also gets the in-words form with "元" removed.
                if (zxflfwinfo.lvshifei > 0)
                {
                    _tplnv.Add("律师费", UtilHelper.AmountToWords(zxflfwinfo.lvshifei).Replace("元",""));
                }
            }
        }
    }
}
