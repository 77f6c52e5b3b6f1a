/*
 * Adds or edits a case in the execution category, whose extra details are stored as XML inside the
 * case record. Page_Load acts only on a first (non-postback) request. It reads the mode from "t",
 * loads or creates the case and its category, and turns away edits the user may not make. It then
 * passes the "action" value to SavePost. SavePost writes only when action is "save": it reads
 * every field from the request, serialises the extra details into extmodelxml and redirects to the
 * case document page. currentCate must be set in Page_Load before SavePost runs, because both save
 * paths read its abbreviation.
 */
using System;
using System.Collections.Generic;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseedit_zx : BasePage
    {
        /// <summary>
        /// Mode taken from the "t" request value. Only "add" and "edit" are acted on; any other
        /// value leaves pageInfo null and nothing is saved.
        /// </summary>
        public string paget = "";

        /// <summary>
        /// Id of the case being edited; it stays -1 in add mode.
        /// </summary>
        public int pageid = -1;

        /// <summary>
        /// Category id from "catid", -1 when absent; in add mode a -1 sends the user to category
        /// selection.
        /// </summary>
        public int pagecatid = -1;

        public LawCaseModel pageInfo;

        /// <summary>
        /// Starts as an empty instance so the page has extra details to bind in add mode, or when
        /// the stored XML does not load.
        /// </summary>
        public LawCaseZxModel extInfo = new LawCaseZxModel();

        private LawCaseFactory fac = new LawCaseFactory();

        public CaseCatModel currentCate;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The check receives loginLawyer by reference; later lines read its lid and userlevel
            // for ownership checks and defaults.
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!base.Page.IsPostBack)
            {
                this.paget = RequestHelper.GetString("t");
                this.pagecatid = RequestHelper.GetInt("catid", -1);
                string action = RequestHelper.GetString("action");
                CaseCatFactory caseCatFactory = new CaseCatFactory();
                if (this.paget == "add")
                {
                    // In Web Forms, Response.Redirect ends the response, so the category lookup
                    // below runs only when catid was given.
                    if (this.pagecatid == -1)
                    {
                        base.Response.Redirect("casecatsel.aspx");
                    }
                    this.currentCate = caseCatFactory.GetById(this.pagecatid);
                    // A blank case owned by the current lawyer supplies the form's defaults in add
                    // mode.
                    this.pageInfo = new LawCaseModel();
                    this.pageInfo.lawyerid = this.loginLawyer.lid;
                }
                else
                {
                    if (this.paget == "edit")
                    {
                        this.pageid = RequestHelper.GetInt("cid", 0);
                        this.pageInfo = this.fac.GetById(this.pageid);
                        this.currentCate = caseCatFactory.GetById(this.pageInfo.catid);
                        // The stored XML holds the execution-specific fields. When it does not
                        // load into a LawCaseZxModel, the empty extInfo from the field initialiser
                        // is kept.
                        LawCaseZxModel lawCaseZxModel = (LawCaseZxModel)SerializeHelper.LoadFromXml(typeof(LawCaseZxModel), this.pageInfo.extmodelxml);
                        if (lawCaseZxModel != null)
                        {
                            this.extInfo = lawCaseZxModel;
                        }
                        // Users below Partner may edit only cases where they are the lawyer or
                        // co-lawyer. For example, a user with lid 5 may edit a case with lawyerid
                        // 7 and colawyerid 5, but not one with lawyerid 7 and colawyerid 9.
                        // Partners and above skip this test.
                        if (this.loginLawyer.userlevel < UserLevelType.Partner && this.pageInfo.lawyerid != this.loginLawyer.lid && this.pageInfo.colawyerid != this.loginLawyer.lid)
                        {
                            UtilHelper.OutputJsTip(base.Page, "没有权限修改此案件信息！", "caselist.aspx");
                            return;
                        }
                        // Cases whose stateid is in this fixed list are treated as archived and
                        // refused. A case with stateid 14 is turned away here, while one with
                        // stateid 15 goes on to SavePost.
                        int[] archivedStates = new int[]
			{
				8,
				14,
				18,
				24,
				25,
				27,
				33,
				39,
				45
			};
                        List<int> archivedStateList = new List<int>();
                        archivedStateList.AddRange(archivedStates);
                        if (archivedStateList.Contains(this.pageInfo.stateid))
                        {
                            UtilHelper.OutputJsTip(base.Page, "已归档案件不能修改！", "caselist.aspx");
                            return;
                        }
                    }
                }
                // Runs for both modes once the checks above have passed; each refusal returns
                // first, so a refused edit never reaches the save.
                this.SavePost(action, this.paget);
            }
        }

        /// <summary>
        /// Saves only when action is "save" and t is "add" or "edit". Otherwise it does nothing and
        /// the page simply renders the form.
        /// </summary>
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    LawCaseModel lawCaseModel = new LawCaseModel();
                    lawCaseModel.brief = RequestHelper.GetString("brief");
                    // The owner defaults to the logged-in lawyer when the request has no lawyerid;
                    // a missing colawyerid or clientid becomes -1.
                    lawCaseModel.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    lawCaseModel.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    lawCaseModel.clientid = RequestHelper.GetInt("clientid", -1);
                    lawCaseModel.stateid = RequestHelper.GetInt("stateid", 0);
                    lawCaseModel.summary = RequestHelper.GetString("summary");
                    // Both timestamps take the same moment when the case is created.
                    lawCaseModel.createtime = DateTime.Now;
                    lawCaseModel.lastmodifiedtime = DateTime.Now;
                    lawCaseModel.catid = RequestHelper.GetInt("catid", -1);
                    lawCaseModel.catabbr = this.currentCate.catabbr;
                    // The serial number is built from the creation year and the category
                    // abbreviation, so it depends on currentCate having been set in Page_Load.
                    lawCaseModel.serialnumber = base.BuildSerialnumber(lawCaseModel.createtime.Year, this.currentCate.catabbr);
                    // New cases start unapproved, with approved set to 0.
                    lawCaseModel.approved = 0;
                    lawCaseModel.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    // Any date not chosen on the form falls back to UtilHelper.MinDateTime, here
                    // and in the extra-detail dates below.
                    lawCaseModel.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    // The execution-specific fields go into a separate model, which is stored only
                    // as the serialised XML string in extmodelxml.
                    LawCaseZxModel lawCaseZxModel = new LawCaseZxModel();
                    lawCaseZxModel.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    lawCaseZxModel.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    lawCaseZxModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    lawCaseZxModel.clientrole = RequestHelper.GetString("clientrole");
                    lawCaseZxModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    lawCaseZxModel.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    lawCaseZxModel.datetingzheng = RequestHelper.GetSelectDateTime("datetingzheng", UtilHelper.MinDateTime);
                    lawCaseZxModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    lawCaseZxModel.blockdeposits = RequestHelper.GetString("blockdeposits");
                    lawCaseZxModel.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainmovable = RequestHelper.GetString("detainmovable");
                    lawCaseZxModel.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainrealty = RequestHelper.GetString("detainrealty");
                    lawCaseZxModel.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.modeofpayment = RequestHelper.GetInt("modeofpayment", 0);
                    lawCaseZxModel.biaodie = RequestHelper.GetInt("biaodie", 0);
                    lawCaseZxModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    lawCaseZxModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    lawCaseZxModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    lawCaseZxModel.fxdllsfjfbz = RequestHelper.GetString("fxdllsfjfbz");
                    lawCaseZxModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    lawCaseZxModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    lawCaseZxModel.shujiyuan = RequestHelper.GetString("shujiyuan");
                    lawCaseZxModel.remark = RequestHelper.GetString("remark");
                    lawCaseModel.extmodelxml = SerializeHelper.SaveToString(lawCaseZxModel);
                    // Insert returns the new case id, which the reminder and the redirect below
                    // both use.
                    int cid = this.fac.Insert(lawCaseModel);
                    // Registers the reminder for blockdepositsenddate under the new id and
                    // pagecatid, then sends the new-case notice with the full case model.
                    RemindDateBLL.RemindBlockdepositsenddate(cid, this.pagecatid, lawCaseZxModel.blockdepositsenddate);
                    RemindDateBLL.SendNewCaseRemind(lawCaseModel);
                    UtilHelper.OutputJsTip(base.Page, "新增案件成功！", "casedoc.aspx?cid=" + cid);
                    return;
                }
                if (t == "edit")
                {
                    // The case is reloaded by the cid in the request rather than taken from
                    // pageInfo. Only the fields assigned below change; createtime, serialnumber
                    // and approved keep their stored values.
                    LawCaseModel lawCaseModel = this.fac.GetById(RequestHelper.GetInt("cid", 0));
                    lawCaseModel.brief = RequestHelper.GetString("brief");
                    lawCaseModel.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    lawCaseModel.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    lawCaseModel.clientid = RequestHelper.GetInt("clientid", -1);
                    lawCaseModel.stateid = RequestHelper.GetInt("stateid", 0);
                    lawCaseModel.summary = RequestHelper.GetString("summary");
                    lawCaseModel.lastmodifiedtime = DateTime.Now;
                    lawCaseModel.catid = RequestHelper.GetInt("catid", -1);
                    // The abbreviation comes from the category loaded in Page_Load for the stored
                    // case, not from the catid posted on the line above.
                    lawCaseModel.catabbr = this.currentCate.catabbr;
                    lawCaseModel.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    lawCaseModel.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    // The extra-detail model is rebuilt from the request, not merged with the
                    // stored XML. Any field missing from the post is saved as its default: empty,
                    // 0 or MinDateTime.
                    LawCaseZxModel lawCaseZxModel = new LawCaseZxModel();
                    lawCaseZxModel.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    lawCaseZxModel.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    lawCaseZxModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    lawCaseZxModel.clientrole = RequestHelper.GetString("clientrole");
                    lawCaseZxModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    lawCaseZxModel.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    lawCaseZxModel.datetingzheng = RequestHelper.GetSelectDateTime("datetingzheng", UtilHelper.MinDateTime);
                    lawCaseZxModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    lawCaseZxModel.blockdeposits = RequestHelper.GetString("blockdeposits");
                    lawCaseZxModel.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainmovable = RequestHelper.GetString("detainmovable");
                    lawCaseZxModel.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainrealty = RequestHelper.GetString("detainrealty");
                    lawCaseZxModel.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel.modeofpayment = RequestHelper.GetInt("modeofpayment", 0);
                    lawCaseZxModel.biaodie = RequestHelper.GetInt("biaodie", 0);
                    lawCaseZxModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    lawCaseZxModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    lawCaseZxModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    lawCaseZxModel.fxdllsfjfbz = RequestHelper.GetString("fxdllsfjfbz");
                    lawCaseZxModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    lawCaseZxModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    lawCaseZxModel.shujiyuan = RequestHelper.GetString("shujiyuan");
                    lawCaseZxModel.remark = RequestHelper.GetString("remark");
                    lawCaseModel.extmodelxml = SerializeHelper.SaveToString(lawCaseZxModel);
                    this.fac.Update(lawCaseModel);
                    // Passes pagecatid, which is the "catid" request value read in Page_Load (-1
                    // if absent), together with the newly posted blockdepositsenddate.
                    RemindDateBLL.RemindBlockdepositsenddate(lawCaseModel.cid, this.pagecatid, lawCaseZxModel.blockdepositsenddate);
                    UtilHelper.OutputJsTip(base.Page, "修改案件成功！", "casedoc.aspx?cid=" + lawCaseModel.cid);
                }
            }
        }
    }
}
