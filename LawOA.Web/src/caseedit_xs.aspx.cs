/*
 * Adds or edits one case in a category, keeping the shared case fields on a LawCaseModel and this
 * category's extra fields as XML in its extmodelxml string. Page_Load does its work only on
 * non-postback requests: it reads t, catid and action, loads the category and, when editing, the
 * stored case, its extra fields and the access and archive checks, and then calls SavePost.
 * SavePost acts only when action is save. It builds or reloads the case from request values,
 * uploads attached files, serializes the extra-field model, writes through LawCaseFactory and then
 * calls the reminder routines. The public fields hold the state shared by the two methods.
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
    public class caseedit_xs : BasePage
    {
        /// <summary>
        /// Holds the t parameter, "add" or "edit"; with any other value Page_Load loads nothing and
        /// SavePost matches no branch.
        /// </summary>
        public string paget = "";
        /// <summary>
        /// Case id taken from cid in edit mode only; SavePost's edit branch reloads the case by
        /// this id, so Page_Load must set it before SavePost runs.
        /// </summary>
        public int pageid = -1;
        /// <summary>
        /// In add mode a new case with only lawyerid set, to the logged-in lawyer; in edit mode the
        /// stored case that the access and archive checks read.
        /// </summary>
        public LawCaseModel pageInfo;
        LawCaseFactory fac = new LawCaseFactory();

        /// <summary>
        /// Holds catid from the request, or -1 when it is absent, which sends an add request back
        /// to category selection.
        /// </summary>
        public int pagecatid = -1;
        /// <summary>
        /// Category whose catabbr is copied onto the case and used for the serial number; it stays
        /// null when t is neither add nor edit.
        /// </summary>
        public CaseCatModel currentCate;

        /// <summary>
        /// Starts as an empty instance so there is an object to read in add mode, or when a stored
        /// case's XML gives back null.
        /// </summary>
        public LawCaseXsModel extInfo = new LawCaseXsModel();

        protected void Page_Load(object sender, EventArgs e)
        {
            // loginLawyer is passed by ref, so the logged-in lawyer that later steps read (lid,
            // userlevel) is the one this call leaves in it.
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            // All loading and saving sits inside this test, so an ASP.NET postback does nothing
            // here; a save happens on a non-postback request that carries action=save.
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
                        // lookup below never runs with -1.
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
                    // In edit mode the category comes from the case's stored catid, not from the
                    // catid in the request.
                    currentCate = cateFac.GetById(pageInfo.catid);

                    // When this gives null, extInfo keeps its empty instance.
                    LawCaseXsModel extModel = (LawCaseXsModel)SerializeHelper.LoadFromXml(typeof(LawCaseXsModel), pageInfo.extmodelxml);
                    if (extModel != null)
                    {
                        //内部修改则不考虑是否实名，直接加载到页面
                        extInfo = extModel;
                    }
                    // Users below Partner may edit only cases where they are the main lawyer or
                    // the co-lawyer, while Partner and above pass. extInfo is already loaded at
                    // this point, but the return skips SavePost.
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
        /// Writes the case only when action is save. The add branch builds a new case and inserts
        /// it, and the edit branch reloads the stored case and updates it. Both fill the same
        /// request fields and then call the reminder routines after the write, so that they see the
        /// stored case.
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
                    // catid is read from the same parameter Page_Load used to load currentCate, so
                    // on add the catid and catabbr come from one category.
                    model.catid = RequestHelper.GetInt("catid", -1);
                    model.catabbr = currentCate.catabbr;
                    // The serial number is built from the year of createtime and the category
                    // abbreviation, and it is set only here on add.
                    model.serialnumber = BuildSerialnumber(model.createtime.Year, currentCate.catabbr);
                    model.approved = 0;
                    // A date left unchosen is stored as UtilHelper.MinDateTime, not null; the same
                    // fallback holds for the extra dates below.
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    //生成扩展内容
                    LawCaseXsModel extModel = new LawCaseXsModel();

                    extModel.gongshuparty = RequestHelper.GetString("gongshuparty");
                    extModel.gongshuman = RequestHelper.GetString("gongshuman");
                    extModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    extModel.stagedesc = RequestHelper.GetString("stagedesc");
                    extModel.clientrole = RequestHelper.GetString("clientrole");
                    extModel.weituoren = RequestHelper.GetString("weituoren");
                    extModel.weituorenguanxi = RequestHelper.GetString("weituorenguanxi");
                    extModel.flyzjigou = RequestHelper.GetString("flyzjigou");
                    extModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extModel.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extModel.datexuanpan = RequestHelper.GetSelectDateTime("datexuanpan", UtilHelper.MinDateTime);
                    extModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    // Fees are read as integers and fall back to 0.
                    extModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    extModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extModel.shujiyuan = RequestHelper.GetString("shujiyuan");

                    //文件类管理
                    extModel.dabianzhuang = UploadCaseFiles("dabianzhuang", "xsd", extModel.dabianzhuang, model.createtime);
                    extModel.falvyijianshu = UploadCaseFiles("falvyijianshu", "xsf", extModel.falvyijianshu, model.createtime);
                    extModel.otherlawfile = UploadCaseFiles("otherlawfile", "xso", extModel.otherlawfile, model.createtime);

                    //序列化
                    model.extmodelxml = SerializeHelper.SaveToString(extModel);

                    int newid = fac.Insert(model);
                    // The new id is set on the model before the reminder calls, which would
                    // otherwise get a model with no id.
                    model.cid = newid;
                    //发送相关短信
                    RemindDateBLL.SendXsXprqSms(model, extModel);
                    //添加或编辑案件提醒日期
                    RemindDateBLL.AddOrUpdateXsDate(model);
                    // The new-case reminder is sent only from the add branch; the edit branch
                    // leaves it out.
                    RemindDateBLL.SendNewCaseRemind(model);

                    // Sends the user to the new case's document page by its id.
                    UtilHelper.OutputJsTip(this.Page, "新增案件成功！", "casedoc.aspx?cid=" + newid.ToString());
                }
                //编辑
                else if (t == "edit")
                {
                    // Reloaded from the store instead of reusing pageInfo. createtime,
                    // serialnumber and approved are not set below, so they keep their stored
                    // values.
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
                    // is read from the request.
                    model.catabbr = currentCate.catabbr;
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);

                    //生成扩展内容
                    LawCaseXsModel extModel = (LawCaseXsModel)SerializeHelper.LoadFromXml(typeof(LawCaseXsModel), model.extmodelxml);
                    // Starting from the stored XML keeps any extra field that is not set below;
                    // when it gives null, a new instance is used.
                    if (extModel == null)
                    {
                        extModel = new LawCaseXsModel();
                    }

                    extModel.gongshuparty = RequestHelper.GetString("gongshuparty");
                    extModel.gongshuman = RequestHelper.GetString("gongshuman");
                    extModel.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    extModel.stagedesc = RequestHelper.GetString("stagedesc");
                    extModel.clientrole = RequestHelper.GetString("clientrole");
                    extModel.weituoren = RequestHelper.GetString("weituoren");
                    extModel.weituorenguanxi = RequestHelper.GetString("weituorenguanxi");
                    extModel.flyzjigou = RequestHelper.GetString("flyzjigou");
                    extModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extModel.datekaiting = RequestHelper.GetSelectDateTime("datekaiting", UtilHelper.MinDateTime);
                    extModel.datexuanpan = RequestHelper.GetSelectDateTime("datexuanpan", UtilHelper.MinDateTime);
                    extModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    extModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    extModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extModel.shujiyuan = RequestHelper.GetString("shujiyuan");

                    //文件类管理
                    extModel.dabianzhuang = UploadCaseFiles("dabianzhuang", "xsd", extModel.dabianzhuang, model.createtime);
                    extModel.falvyijianshu = UploadCaseFiles("falvyijianshu", "xsf", extModel.falvyijianshu, model.createtime);
                    extModel.otherlawfile = UploadCaseFiles("otherlawfile", "xso", extModel.otherlawfile, model.createtime);

                    //序列化
                    model.extmodelxml = SerializeHelper.SaveToString(extModel);

                    // Written before the reminder calls so that they act on the saved values.
                    fac.Update(model);

                    RemindDateBLL.SendXsXprqSms(model, extModel);
                    RemindDateBLL.AddOrUpdateXsDate(model);

                    // Uses model.cid from the reloaded case, which matches pageid.
                    UtilHelper.OutputJsTip(this.Page, "修改案件成功！", "casedoc.aspx?cid=" + model.cid);
                }
            }
        }
    }
}
