/*
 * Adds or edits one case in a category, keeping the shared case fields on a LawCaseModel and this
 * category's extra fields, a LawCaseXzModel, as XML in extmodelxml. Page_Load works only on
 * non-postback requests: it reads t, catid and action, loads the category and, in edit mode, the
 * case and its extra fields, applies the access and archive checks and then calls SavePost.
 * SavePost saves only when action is save. It fills the case and extra fields from request values,
 * uploads three kinds of files, serializes the extra model, inserts or updates it through
 * LawCaseFactory, and then calls the reminder and SMS routines. The public fields carry state
 * between the two methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseedit_xz : BasePage
    {
        /// <summary>
        /// Holds the t parameter; only "add" and "edit" lead to any loading or saving.
        /// </summary>
        public string paget = "";
        /// <summary>
        /// Set from cid in edit mode only; SavePost reloads the case by this id, so Page_Load must
        /// set it first.
        /// </summary>
        public int pageid = -1;
        /// <summary>
        /// In add mode a new case whose lawyerid is the logged-in lawyer's lid; in edit mode the
        /// stored case that the access and archive checks read.
        /// </summary>
        public LawCaseModel pageInfo;
        LawCaseFactory fac = new LawCaseFactory();

        /// <summary>
        /// Holds catid from the request; -1 when it is absent, and an add request then goes to
        /// category selection.
        /// </summary>
        public int pagecatid = -1;
        /// <summary>
        /// Source of catabbr for the case and for the serial number; it stays null when t is
        /// neither add nor edit, but SavePost then matches no branch.
        /// </summary>
        public CaseCatModel currentCate;

        /// <summary>
        /// Starts as an empty instance, so there is an object to read in add mode or when the
        /// stored XML gives back null.
        /// </summary>
        public LawCaseXzModel extInfo = new LawCaseXzModel();

        protected void Page_Load(object sender, EventArgs e)
        {
            // loginLawyer is passed by ref, and the lid and userlevel used in the checks and
            // defaults below come from what this call leaves in it.
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            // Loading and saving happen only when this is not an ASP.NET postback; a save is
            // started by action=save on such a request.
            if (!Page.IsPostBack)
            {
                paget = RequestHelper.GetString("t");
                pagecatid = RequestHelper.GetInt("catid", -1);
                string doFlag = RequestHelper.GetString("action");
                CaseCatFactory cateFac = new CaseCatFactory();
                if (paget == "add")
                {
                    if (pagecatid == -1)
                    {
                        // Response.Redirect with one argument ends the response, so the category
                        // is never looked up with -1.
                        this.Response.Redirect("casecatsel.aspx");
                    }
                    currentCate = cateFac.GetById(pagecatid);

                    pageInfo = new LawCaseModel();
                    pageInfo.lawyerid = loginLawyer.lid;
                }
                else if (paget == "edit")
                {
                    pageid = RequestHelper.GetInt("cid", 0);
                    pageInfo = fac.GetById(pageid);
                    // The category comes from the case's stored catid, not from the request, in
                    // edit mode.
                    currentCate = cateFac.GetById(pageInfo.catid);

                    // A null result leaves extInfo as the empty instance set on the field.
                    LawCaseXzModel extModel = (LawCaseXzModel)SerializeHelper.LoadFromXml(typeof(LawCaseXzModel), pageInfo.extmodelxml);
                    if (extModel != null)
                    {
                        //内部修改则不考虑是否实名，直接加载到页面
                        extInfo = extModel;
                    }
                    // Users below Partner may edit a case only when they are its lawyerid or
                    // colawyerid; Partner and above are not limited. extInfo is filled before this
                    // check, but the return keeps SavePost from running.
                    if (loginLawyer.userlevel < UserLevelType.Partner &&
                            pageInfo.lawyerid != loginLawyer.lid &&
                            pageInfo.colawyerid != loginLawyer.lid)
                    {
                        UtilHelper.OutputJsTip(Page, "没有权限修改此案件信息！", "caselist.aspx");
                        return;
                    }
                    //归档状态不能修改
                    int[] gdstate = { 8, 14, 18, 24, 25, 27, 33, 39, 45 };
                    List<int> gdstateList = new List<int>();
                    gdstateList.AddRange(gdstate);
                    if (gdstateList.Contains(pageInfo.stateid))
                    {
                        UtilHelper.OutputJsTip(Page, "已归档案件不能修改！", "caselist.aspx");
                        return;
                    }
                }
                //保存处理
                SavePost(doFlag, paget);
            }
        }
        /// <summary>
        /// Saves only when action is save. The add branch builds a new case and a new extra model,
        /// inserts the case and sends the new-case reminder. The edit branch reloads the stored
        /// case and its XML, overwrites the form fields and updates the case. Both run the reminder
        /// routines after the write.
        /// </summary>
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                //新增
                if (t == "add")
                {
                    LawCaseModel model = new LawCaseModel();
                    model.brief = RequestHelper.GetString("brief");
                    // Missing values fall back as follows: lawyerid to the logged-in lawyer, and
                    // colawyerid and clientid to -1.
                    model.lawyerid = RequestHelper.GetInt("lawyerid", loginLawyer.lid);
                    model.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    model.clientid = RequestHelper.GetInt("clientid", -1);
                    model.clientname = RequestHelper.GetString("clientname");
                    model.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    model.stateid = RequestHelper.GetInt("stateid", 0); //A状态为0
                    model.summary = RequestHelper.GetString("summary");
                    model.createtime = DateTime.Now;
                    model.lastmodifiedtime = DateTime.Now;
                    // Read from the same catid that Page_Load used for currentCate, so on add the
                    // catid and catabbr come from the same category.
                    model.catid = RequestHelper.GetInt("catid", -1);
                    model.catabbr = currentCate.catabbr;
                    // The serial number comes from the creation year and the category
                    // abbreviation, and it is assigned only on add.
                    model.serialnumber = BuildSerialnumber(model.createtime.Year, currentCate.catabbr);
                    model.approved = 0;
                    // Any date left unchosen, here and in the extra model, is stored as
                    // UtilHelper.MinDateTime rather than null.
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    //生成扩展内容
                    LawCaseXzModel extModel = new LawCaseXzModel();

                    extModel.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    extModel.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    extModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    extModel.stagedesc = RequestHelper.GetString("stagedesc");
                    extModel.stageremark = RequestHelper.GetString("stageremark");
                    extModel.clientrole = RequestHelper.GetString("clientrole");
                    extModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extModel.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    extModel.datejuzheng = RequestHelper.GetSelectDateTime("datejuzheng", UtilHelper.MinDateTime);
                    extModel.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extModel.datecaipan = RequestHelper.GetSelectDateTime("datecaipan", UtilHelper.MinDateTime);
                    extModel.lingqupanjuedate = RequestHelper.GetSelectDateTime("lingqupanjuedate", UtilHelper.MinDateTime);
                    extModel.lingqucaidingdate = RequestHelper.GetSelectDateTime("lingqucaidingdate", UtilHelper.MinDateTime);
                    extModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    // Each of the four groups from here on is a text value followed by its own
                    // start and end dates; the dates are read independently, so either or both may
                    // stay at MinDateTime while the text is filled in.
                    extModel.blockdeposits = RequestHelper.GetString("blockdeposits");
                    extModel.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    extModel.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    extModel.detainmovable = RequestHelper.GetString("detainmovable");
                    extModel.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    extModel.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    extModel.detainrealty = RequestHelper.GetString("detainrealty");
                    extModel.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    extModel.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);
                    extModel.detainrealty2 = RequestHelper.GetString("detainrealty2");
                    extModel.detainrealty2startdate = RequestHelper.GetSelectDateTime("detainrealty2startdate", UtilHelper.MinDateTime);
                    extModel.detainrealty2enddate = RequestHelper.GetSelectDateTime("detainrealty2enddate", UtilHelper.MinDateTime);
                    // Integer amounts, each falling back to 0 when it is missing or unreadable as
                    // an int.
                    extModel.biaodie = RequestHelper.GetInt("biaodie", 0);
                    extModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    extModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extModel.shujiyuan = RequestHelper.GetString("shujiyuan");

                    //文件类管理
                    extModel.dailicifile = UploadCaseFiles("dailicifile", "xzd", extModel.dailicifile, model.createtime);
                    extModel.qisushufile = UploadCaseFiles("qisushufile", "xzq", extModel.qisushufile, model.createtime);
                    extModel.otherlawfile = UploadCaseFiles("otherlawfile", "xzo", extModel.otherlawfile, model.createtime);

                    //序列化
                    model.extmodelxml = SerializeHelper.SaveToString(extModel);

                    int newid = fac.Insert(model);
                    // The id returned by Insert is put on the model before the reminder calls, so
                    // they work with the stored case's id.
                    model.cid = newid;
                    //发送相关短信
                    RemindDateBLL.SendXzLqpjAndLqcdSMS(model, extModel);
                    //添加或编辑案件提醒日期
                    RemindDateBLL.AddOrUpdateXzDate(model);
                    // The new-case reminder goes out only from this add branch.
                    RemindDateBLL.SendNewCaseRemind(model);

                    // Sends the user to the new case's document page with its id.
                    UtilHelper.OutputJsTip(this.Page, "新增案件成功！", "casedoc.aspx?cid=" + newid.ToString());
                }
                //编辑
                else if (t == "edit")
                {
                    // Reloaded by pageid rather than taken from pageInfo. createtime, serialnumber
                    // and approved are not assigned below, so they keep their stored values.
                    LawCaseModel model = fac.GetById(pageid);
                    model.brief = RequestHelper.GetString("brief");
                    model.lawyerid = RequestHelper.GetInt("lawyerid", loginLawyer.lid);
                    model.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    model.clientid = RequestHelper.GetInt("clientid", -1);
                    model.clientname = RequestHelper.GetString("clientname");
                    model.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    model.stateid = RequestHelper.GetInt("stateid", 0);
                    model.summary = RequestHelper.GetString("summary");
                    model.lastmodifiedtime = DateTime.Now;
                    model.catid = RequestHelper.GetInt("catid", -1);
                    // currentCate was loaded from the stored catid in Page_Load, while catid above
                    // comes from the request.
                    model.catabbr = currentCate.catabbr;
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);

                    //生成扩展内容
                    LawCaseXzModel extModel = (LawCaseXzModel)SerializeHelper.LoadFromXml(typeof(LawCaseXzModel), model.extmodelxml);
                    if (extModel == null)
                    {
                        extModel = new LawCaseXzModel();
                    }

                    extModel.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    extModel.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    extModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    extModel.stagedesc = RequestHelper.GetString("stagedesc");
                    extModel.stageremark = RequestHelper.GetString("stageremark");
                    extModel.clientrole = RequestHelper.GetString("clientrole");
                    extModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extModel.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    extModel.datejuzheng = RequestHelper.GetSelectDateTime("datejuzheng", UtilHelper.MinDateTime);
                    extModel.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extModel.datecaipan = RequestHelper.GetSelectDateTime("datecaipan", UtilHelper.MinDateTime);
                    extModel.lingqupanjuedate = RequestHelper.GetSelectDateTime("lingqupanjuedate", UtilHelper.MinDateTime);
                    extModel.lingqucaidingdate = RequestHelper.GetSelectDateTime("lingqucaidingdate", UtilHelper.MinDateTime);
                    extModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    extModel.blockdeposits = RequestHelper.GetString("blockdeposits");
                    // As on add, each group's start and end dates are read separately from its
                    // text value.
                    extModel.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    extModel.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    extModel.detainmovable = RequestHelper.GetString("detainmovable");
                    extModel.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    extModel.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    extModel.detainrealty = RequestHelper.GetString("detainrealty");
                    extModel.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    extModel.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);
                    extModel.detainrealty2 = RequestHelper.GetString("detainrealty2");
                    extModel.detainrealty2startdate = RequestHelper.GetSelectDateTime("detainrealty2startdate", UtilHelper.MinDateTime);
                    extModel.detainrealty2enddate = RequestHelper.GetSelectDateTime("detainrealty2enddate", UtilHelper.MinDateTime);
                    extModel.biaodie = RequestHelper.GetInt("biaodie", 0);
                    extModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    extModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extModel.shujiyuan = RequestHelper.GetString("shujiyuan");

                    //文件类管理
                    extModel.dailicifile = UploadCaseFiles("dailicifile", "xzd", extModel.dailicifile, model.createtime);
                    extModel.qisushufile = UploadCaseFiles("qisushufile", "xzq", extModel.qisushufile, model.createtime);
                    extModel.otherlawfile = UploadCaseFiles("otherlawfile", "xzo", extModel.otherlawfile, model.createtime);

                    //序列化
                    model.extmodelxml = SerializeHelper.SaveToString(extModel);

                    // The update is written before the reminder calls so that they act on the
                    // saved values.
                    fac.Update(model);
                    //发送相关短信
                    RemindDateBLL.SendXzLqpjAndLqcdSMS(model, extModel);
                    // Unlike the add branch, editing sends no new-case reminder.
                    RemindDateBLL.AddOrUpdateXzDate(model);

                    // model.cid comes from the reloaded case, so it matches pageid.
                    UtilHelper.OutputJsTip(this.Page, "修改案件成功！", "casedoc.aspx?cid=" + model.cid);
                }
            }
        }

    }
}
