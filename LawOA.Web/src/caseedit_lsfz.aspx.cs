/*
 * Shows and saves the add/edit form for cases whose extra data is a LawCaseZxflfwModel held as XML
 * in extmodelxml, following the same flow as the flgw page. Page_Load reads t and catid and loads
 * the category and the case. For edit it turns away users below Partner level who are neither
 * lawyer nor co-lawyer, and cases in a blocked state, before handing over to SavePost, which acts
 * only on action "save". Both branches store the common fields and dateguidang, collect contact,
 * dates, fees, court staff and a remark file into the extension model, and redirect to
 * casedoc.aspx. No end-date reminder is set here, and edit merges into the stored extension model.
 */
namespace LawOA.Web.lawoa
{
    using LawOA.Core;
    using System;
    using System.Collections.Generic;

    public class caseedit_lsfz : BasePage
    {
        /// <summary>
        /// Empty default, used by the form whenever the stored XML yields null.
        /// </summary>
        public LawCaseZxflfwModel extInfo = new LawCaseZxflfwModel();
        private LawCaseFactory fac = new LawCaseFactory();
        public LawCaseModel pageInfo;
        public CaseCatModel currentCate;
        /// <summary>
        /// Request catid, or -1 when absent; on add, -1 triggers the redirect to category
        /// selection.
        /// </summary>
        public int pagecatid = -1;
        public int pageid = -1;
        /// <summary>
        /// Request t; only "add" and "edit" change what the page loads and saves.
        /// </summary>
        public string paget = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                this.paget = RequestHelper.GetString("t");
                this.pagecatid = RequestHelper.GetInt("catid", -1);
                string action = RequestHelper.GetString("action");
                CaseCatFactory caseCatFactory = new CaseCatFactory();
                if (this.paget == "add")
                {
                    if (this.pagecatid == -1)
                    {
                        // Response.Redirect ends the request, so the lines below run only when a
                        // catid was given.
                        base.Response.Redirect("casecatsel.aspx");
                    }                 
                    // SavePost reads catabbr from currentCate, so it must be set before the call
                    // at the end of Page_Load.
                    this.currentCate = caseCatFactory.GetById(pagecatid);
                    this.pageInfo = new LawCaseModel();
                    this.pageInfo.lawyerid = this.loginLawyer.lid;
                }
                else if (this.paget == "edit")
                {
                    this.pageid = RequestHelper.GetInt("cid", 0);
                    this.pageInfo = this.fac.GetById(this.pageid);
                    this.currentCate = caseCatFactory.GetById(this.pageInfo.catid);
                    // Used for display only; SavePost reloads the case and parses the XML again.
                    LawCaseZxflfwModel extModel = (LawCaseZxflfwModel) SerializeHelper.LoadFromXml(typeof(LawCaseZxflfwModel), this.pageInfo.extmodelxml);
                    if (extModel != null)
                    {
                        this.extInfo = extModel;
                    }
                    // The return skips SavePost, so a rejected request saves nothing.
                    if ((this.loginLawyer.userlevel < UserLevelType.Partner) && ((this.pageInfo.lawyerid != this.loginLawyer.lid) && (this.pageInfo.colawyerid != this.loginLawyer.lid)))
                    {
                        UtilHelper.OutputJsTip(this.Page, "没有权限修改此案件信息！", "caselist.aspx");
                        return;
                    }
                    // These stateid values block editing here, in the flgw page and in casedoc's
                    // CheckIsAddEditDoc. The return comes before SavePost.
                    int[] archivedStates = new int[] { 8, 14, 18, 24, 25, 27, 33, 39, 45 };
                    List<int> archivedStateList = new List<int>();
                    archivedStateList.AddRange(archivedStates);
                    if (archivedStateList.Contains(this.pageInfo.stateid))
                    {
                        UtilHelper.OutputJsTip(this.Page, "已归档案件不能修改！", "caselist.aspx");
                        return;
                    }
                }
                this.SavePost(action, this.paget);
            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    LawCaseModel model = new LawCaseModel();
                    model.brief = RequestHelper.GetString("brief");
                    model.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    model.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    model.clientid = RequestHelper.GetInt("clientid", -1);
                    model.clientname = RequestHelper.GetString("clientname");
                    model.stateid = RequestHelper.GetInt("stateid", 0);
                    model.summary = RequestHelper.GetString("summary");
                    // createtime also feeds the serial number year and the upload call below.
                    model.createtime = DateTime.Now;
                    model.lastmodifiedtime = DateTime.Now;
                    model.catid = RequestHelper.GetInt("catid", -1);
                    model.catabbr = this.currentCate.catabbr;
                    model.serialnumber = this.BuildSerialnumber(model.createtime.Year, this.currentCate.catabbr);
                    model.approved = 0;
                    // dateguidang lives on the case model itself, not in the extension XML. An
                    // unset date becomes UtilHelper.MinDateTime.
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    LawCaseZxflfwModel extModel = new LawCaseZxflfwModel();
                    extModel.lianxiren = RequestHelper.GetString("lianxiren");
                    extModel.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    extModel.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    extModel.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    extModel.bananfei = RequestHelper.GetInt("bananfei", 0);
                    extModel.unpaidreason = RequestHelper.GetString("unpaidreason");
                    extModel.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    extModel.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    extModel.shujiyuan = RequestHelper.GetString("shujiyuan");
                    // UploadCaseFiles gets the field name, the tag "lsr", the current value and
                    // the creation time, and its result is stored as remarkfile. On add, the
                    // current value is the new model's default.
                    extModel.remarkfile = base.UploadCaseFiles("remarkfile", "lsr", extModel.remarkfile, model.createtime);
                    model.extmodelxml = SerializeHelper.SaveToString(extModel);
                    // Insert returns the new cid used for the redirect. The new-case reminder is
                    // sent with the model after the insert.
                    int cid = this.fac.Insert(model);
                    RemindDateBLL.SendNewCaseRemind(model);
                    UtilHelper.OutputJsTip(this.Page, "新增案件成功！", "casedoc.aspx?cid=" + cid);
                }
                else if (t == "edit")
                {
                    // The case is reloaded by cid, so createtime, serialnumber and approved keep
                    // their stored values while the other common fields are overwritten.
                    LawCaseModel model = this.fac.GetById(RequestHelper.GetInt("cid", 0));
                    model.brief = RequestHelper.GetString("brief");
                    model.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    model.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    model.clientid = RequestHelper.GetInt("clientid", -1);
                    model.clientname = RequestHelper.GetString("clientname");
                    model.stateid = RequestHelper.GetInt("stateid", 0);
                    model.summary = RequestHelper.GetString("summary");
                    model.lastmodifiedtime = DateTime.Now;
                    model.catid = RequestHelper.GetInt("catid", -1);
                    model.catabbr = this.currentCate.catabbr;
                    model.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    // Merging into the stored extension model keeps any field this branch does not
                    // set. If the XML yields null, a fresh model is used.
                    LawCaseZxflfwModel info = (LawCaseZxflfwModel) SerializeHelper.LoadFromXml(typeof(LawCaseZxflfwModel), model.extmodelxml);
                    if (info == null)
                    {
                        info = new LawCaseZxflfwModel();
                    }
                    info.lianxiren = RequestHelper.GetString("lianxiren");
                    info.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    info.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    info.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    info.bananfei = RequestHelper.GetInt("bananfei", 0);
                    info.unpaidreason = RequestHelper.GetString("unpaidreason");
                    info.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    info.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    info.shujiyuan = RequestHelper.GetString("shujiyuan");
                    // The stored remarkfile goes into UploadCaseFiles together with the case's
                    // original createtime, not the current time.
                    info.remarkfile = base.UploadCaseFiles("remarkfile", "lsr", info.remarkfile, model.createtime);
                    model.extmodelxml = SerializeHelper.SaveToString(info);
                    this.fac.Update(model);
                    UtilHelper.OutputJsTip(this.Page, "修改案件成功！", "casedoc.aspx?cid=" + model.cid);
                }
            }
        }
    }
}
