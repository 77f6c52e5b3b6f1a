/*
 * Serves the add and edit form for one kind of law case. Fields shared by all cases live on
 * LawCaseModel, and the fields for this kind are stored as XML in extmodelxml. Page_Load runs only
 * on a non-postback request: it checks the login, reads t, catid and action, and prepares
 * pageInfo, extInfo and currentCate; in edit mode it also checks ownership and case state. It then
 * calls SavePost, which writes only when action is save and reuses pageid and currentCate, so the
 * save depends on Page_Load having prepared them first. After a write it runs reminder handling
 * and sends a script tip that redirects to the case document page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    /// <summary>
    /// Page state is held in public fields that Page_Load sets and SavePost reads within the same
    /// request.
    /// </summary>
    public class caseedit_ms : BasePage
    {
        /// <summary>
        /// Request mode from the t parameter; only "add" and "edit" lead to any work.
        /// </summary>
        public string paget = "";
        /// <summary>
        /// Case id for edit mode, read from cid in Page_Load; it stays -1 in add mode.
        /// </summary>
        public int pageid = -1;
        /// <summary>
        /// Category id from catid; -1 means absent, which in add mode sends the user to category
        /// selection.
        /// </summary>
        public int pagecatid = -1;
        public LawCaseModel pageInfo;
        /// <summary>
        /// Starts as an empty model, so extInfo is never null when the stored XML yields nothing.
        /// </summary>
        public LawCaseMsModel extInfo = new LawCaseMsModel();

        public CaseCatModel currentCate;

        /// <summary>
        /// One factory instance serves both the load in Page_Load and the insert or update in
        /// SavePost.
        /// </summary>
        private LawCaseFactory fac = new LawCaseFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before anything else, requiring at least Lawyer level and filling loginLawyer,
            // which later steps use for defaults and permission checks.
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            // All work, including saving, happens only when IsPostBack is false, so a save arrives
            // as a plain request carrying action=save.
            if (!Page.IsPostBack)
            {
                paget = RequestHelper.GetString("t");
                pagecatid = RequestHelper.GetInt("catid", -1);
                string action = RequestHelper.GetString("action");

                CaseCatFactory catFac = new CaseCatFactory();
                if (paget == "add")
                {
                    if (pagecatid == -1)
                    {
                        // Response.Redirect with one argument ends the response by default, so add
                        // mode does not continue without a category.
                        Response.Redirect("casecatsel.aspx");
                    }
                    // In add mode the category comes from the query; its catabbr later sets the
                    // case's catabbr and serial number.
                    currentCate = catFac.GetById(pagecatid);
                    pageInfo = new LawCaseModel();
                    // Prefills the responsible lawyer with the logged-in user.
                    pageInfo.lawyerid = loginLawyer.lid;
                }
                else if (paget == "edit")
                {
                    // A missing cid becomes 0 and is passed straight to GetById.
                    pageid = RequestHelper.GetInt("cid", 0);
                    pageInfo = fac.GetById(pageid);
                    // In edit mode the category comes from the stored case, not from the catid
                    // parameter.
                    currentCate = catFac.GetById(pageInfo.catid);

                    // The fields for this kind are kept as XML; if deserializing yields null, the
                    // empty extInfo stays in place.
                    var tempextInfo = (LawCaseMsModel)SerializeHelper.LoadFromXml(typeof(LawCaseMsModel), pageInfo.extmodelxml);
                    if (tempextInfo != null)
                    {
                        extInfo = tempextInfo;
                    }

                    // Users below Partner may edit only cases where they are the lead or
                    // co-lawyer; Partner and above pass regardless. Returning here skips SavePost,
                    // so a refused user cannot save either.
                    if (loginLawyer.userlevel < UserLevelType.Partner &&
                        pageInfo.lawyerid != loginLawyer.lid &&
                        pageInfo.colawyerid != loginLawyer.lid)
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限修改此案件信息！", "caselist.aspx");
                        return;
                    }

                    // A case whose stateid is any of these values is refused with the
                    // archived-case tip, again before SavePost runs.
                    int[] archivedStates = new int[] { 8, 14, 18, 24, 25, 27, 33, 39, 45 };
                    List<int> stateidList = new List<int>();
                    stateidList.AddRange(archivedStates);
                    if (stateidList.Contains(pageInfo.stateid))
                    {
                        UtilHelper.OutputJsTip(Page, "已归档案件不能修改！", "caselist.aspx");
                        return;
                    }
                }
                // Called on every non-postback view; SavePost does nothing unless action is save.
                SavePost(action, paget);
            }
        }

        /// <summary>
        /// Builds the case from posted values and writes it; t picks insert or update, and any
        /// other t or action leaves the method without effect.
        /// </summary>
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    // Add mode starts from a new model, so every field not read here keeps its
                    // default.
                    LawCaseModel info = new LawCaseModel();

                    info.brief = RequestHelper.GetString("brief");
                    // An absent lawyerid falls back to the logged-in lawyer; absent colawyerid and
                    // clientid become -1.
                    info.lawyerid = RequestHelper.GetInt("lawyerid", loginLawyer.lid);
                    info.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    info.clientid = RequestHelper.GetInt("clientid", -1);
                    info.clientname = RequestHelper.GetString("clientname");
                    info.stateid = RequestHelper.GetInt("stateid", 0);
                    info.summary = RequestHelper.GetString("summary");
                    info.createtime = DateTime.Now;
                    // On creation both timestamps share one value.
                    info.lastmodifiedtime = info.createtime;
                    info.catid = RequestHelper.GetInt("catid", -1);
                    // catabbr follows currentCate, while catid is read separately from the posted
                    // form, so the two come from different sources.
                    info.catabbr = currentCate.catabbr;
                    // The serial number is generated once, from the creation year and the category
                    // abbreviation; edit mode never regenerates it.
                    info.serialnumber = BuildSerialnumber(info.createtime.Year, currentCate.catabbr);
                    // New cases start with approved set to 0.
                    info.approved = 0;
                    // A date left unselected falls back to UtilHelper.MinDateTime, the same
                    // default most dates below use.
                    info.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);

                    info.opposingpartyname = RequestHelper.GetString("opposingpartyname");

                    // Add mode fills a fresh extension model from the posted form.
                    LawCaseMsModel extinfo = new LawCaseMsModel();
                    extinfo.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    extinfo.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    extinfo.stagedesc = RequestHelper.GetString("stagedesc");
                    extinfo.stageyishensm = RequestHelper.GetString("stageyishensm");
                    extinfo.stageershensm = RequestHelper.GetString("stageershensm");
                    extinfo.stagezaishensm = RequestHelper.GetString("stagezaishensm");
                    extinfo.stageldrszcsm = RequestHelper.GetString("stageldrszcsm");
                    extinfo.stagesssm = RequestHelper.GetString("stagesssm");
                    extinfo.stagezxsm = RequestHelper.GetString("stagezxsm");
                    extinfo.stageremark = RequestHelper.GetString("stageremark");
                    extinfo.clientrole = RequestHelper.GetString("clientrole");
                    extinfo.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extinfo.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    extinfo.datejuzheng = RequestHelper.GetSelectDateTime("datejuzheng", UtilHelper.MinDateTime);
                    extinfo.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extinfo.datecaipan = RequestHelper.GetSelectDateTime("datecaipan", UtilHelper.MinDateTime);
                    extinfo.lingqucaidingdate = RequestHelper.GetSelectDateTime("lingqucaidingdate", UtilHelper.MinDateTime);
                    extinfo.lingqupanjuedate = RequestHelper.GetSelectDateTime("lingqupanjuedate", UtilHelper.MinDateTime);

                    extinfo.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    extinfo.blockdeposits = RequestHelper.GetString("blockdeposits");
                    extinfo.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    extinfo.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    extinfo.detainmovable = RequestHelper.GetString("detainmovable");
                    extinfo.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    extinfo.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    extinfo.detainrealty = RequestHelper.GetString("detainrealty");
                    extinfo.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    extinfo.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);

                    // Payment mode and fee amounts are read as integers, with 0 when absent.
                    extinfo.modeofpayment = RequestHelper.GetInt("modeofpayment", 0);
                    extinfo.biaodie = RequestHelper.GetInt("biaodie", 0);
                    extinfo.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extinfo.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extinfo.unpaidreason = RequestHelper.GetString("unpaidreason");

                    extinfo.fxdllsfjfbz = RequestHelper.GetString("fxdllsfjfbz");
                    extinfo.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extinfo.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extinfo.shujiyuan = RequestHelper.GetString("shujiyuan");

                    // Each upload call gets the form field, a type tag, the current value and the
                    // case's creation time, and its result replaces the stored file reference.
                    extinfo.dailicifile = UploadCaseFiles("dailicifile", "msd", extinfo.dailicifile, info.createtime);
                    extinfo.qisushufile = UploadCaseFiles("qisushufile", "msq", extinfo.qisushufile, info.createtime);
                    extinfo.otherlawfile = UploadCaseFiles("otherlawfile", "mso", extinfo.otherlawfile, info.createtime);

                    // The extension model is serialized into extmodelxml before the insert, so it
                    // is stored with the case row.
                    info.extmodelxml = SerializeHelper.SaveToString(extinfo);

                    int cid = fac.Insert(info);
                    // Copies the new id back onto info, so the reminder calls below see the saved
                    // case's id.
                    info.cid = cid;

                    // Reminder handling runs after the insert and receives both the case and its
                    // extension data.
                    RemindDateBLL.SendMsLqpjAndLqcdSMS(info, extinfo);

                    RemindDateBLL.AddOrUpdateMsDate(info);

                    // Only add mode sends the new-case reminder.
                    RemindDateBLL.SendNewCaseRemind(info);

                    // Shows the success tip and redirects to the document page of the new case.
                    UtilHelper.OutputJsTip(Page, "新增案件成功！", "casedoc.aspx?cid=" + cid);
                }
                else if (t == "edit")
                {
                    // Edit mode reloads the case using the pageid that Page_Load set, then
                    // overwrites the posted fields; serialnumber, createtime and approved keep
                    // their stored values.
                    LawCaseModel info = fac.GetById(pageid);

                    info.brief = RequestHelper.GetString("brief");
                    info.lawyerid = RequestHelper.GetInt("lawyerid", loginLawyer.lid);
                    info.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    info.clientid = RequestHelper.GetInt("clientid", -1);
                    info.clientname = RequestHelper.GetString("clientname");
                    info.stateid = RequestHelper.GetInt("stateid", 0);
                    info.summary = RequestHelper.GetString("summary");
                    // Only the modification time moves on edit; createtime stays as stored.
                    info.lastmodifiedtime = DateTime.Now;
                    info.catid = RequestHelper.GetInt("catid", -1);
                    // currentCate was resolved from the stored case's category in Page_Load, so
                    // catabbr reflects that category even if a different catid is posted.
                    info.catabbr = currentCate.catabbr;
                    info.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);

                    info.opposingpartyname = RequestHelper.GetString("opposingpartyname");

                    // Starts from the stored extension XML, so any field of this kind not read
                    // below keeps its stored value; a null result falls back to an empty model.
                    LawCaseMsModel extinfo = (LawCaseMsModel)SerializeHelper.LoadFromXml(typeof(LawCaseMsModel), info.extmodelxml);
                    if (extinfo == null)
                        extinfo = new LawCaseMsModel();

                    extinfo.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    extinfo.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    extinfo.stagedesc = RequestHelper.GetString("stagedesc");
                    extinfo.stageyishensm = RequestHelper.GetString("stageyishensm");
                    extinfo.stageershensm = RequestHelper.GetString("stageershensm");
                    extinfo.stagezaishensm = RequestHelper.GetString("stagezaishensm");
                    extinfo.stageldrszcsm = RequestHelper.GetString("stageldrszcsm");
                    extinfo.stagesssm = RequestHelper.GetString("stagesssm");
                    extinfo.stagezxsm = RequestHelper.GetString("stagezxsm");
                    extinfo.stageremark = RequestHelper.GetString("stageremark");
                    extinfo.clientrole = RequestHelper.GetString("clientrole");
                    extinfo.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extinfo.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    extinfo.datejuzheng = RequestHelper.GetSelectDateTime("datejuzheng", UtilHelper.MinDateTime);
                    extinfo.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extinfo.datecaipan = RequestHelper.GetSelectDateTime("datecaipan", UtilHelper.MinDateTime);
                    extinfo.lingqucaidingdate = RequestHelper.GetSelectDateTime("lingqucaidingdate", UtilHelper.MinDateTime);
                    extinfo.lingqupanjuedate = RequestHelper.GetSelectDateTime("lingqupanjuedate", UtilHelper.MinDateTime);

                    extinfo.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    extinfo.blockdeposits = RequestHelper.GetString("blockdeposits");
                    extinfo.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    extinfo.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    extinfo.detainmovable = RequestHelper.GetString("detainmovable");
                    extinfo.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    extinfo.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    extinfo.detainrealty = RequestHelper.GetString("detainrealty");
                    extinfo.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    extinfo.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);

                    extinfo.modeofpayment = RequestHelper.GetInt("modeofpayment", 0);
                    extinfo.biaodie = RequestHelper.GetInt("biaodie", 0);
                    extinfo.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extinfo.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extinfo.unpaidreason = RequestHelper.GetString("unpaidreason");

                    extinfo.fxdllsfjfbz = RequestHelper.GetString("fxdllsfjfbz");
                    extinfo.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extinfo.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extinfo.shujiyuan = RequestHelper.GetString("shujiyuan");

                    // Passes the stored createtime, not the edit time, when handling uploaded
                    // files.
                    extinfo.dailicifile = UploadCaseFiles("dailicifile", "msd", extinfo.dailicifile, info.createtime);
                    extinfo.qisushufile = UploadCaseFiles("qisushufile", "msq", extinfo.qisushufile, info.createtime);
                    extinfo.otherlawfile = UploadCaseFiles("otherlawfile", "mso", extinfo.otherlawfile, info.createtime);

                    info.extmodelxml = SerializeHelper.SaveToString(extinfo);

                    // Update writes the whole model, including the reserialized extension XML.
                    fac.Update(info);

                    // Runs the same reminder steps as add, except the new-case reminder.
                    RemindDateBLL.SendMsLqpjAndLqcdSMS(info, extinfo);

                    RemindDateBLL.AddOrUpdateMsDate(info);

                    UtilHelper.OutputJsTip(Page, "修改案件成功！", "casedoc.aspx?cid=" + info.cid);
                }
            }
        }
    }
}
