namespace LawOA.Web.lawoa
{
    using LawOA.Core;
    using System;
    using System.Collections.Generic;

    public class caseedit_flgw : BasePage
    {
        public LawCaseFlgwModel extInfo = new LawCaseFlgwModel();
        private LawCaseFactory fac = new LawCaseFactory();
        public LawCaseModel pageInfo;
        public CaseCatModel currentCate;
        public int pagecatid = -1;
        public int pageid = -1;
        public string paget = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            LawOA.Core.Security.CheckRedirect((byte) 3, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                this.paget = RequestHelper.GetString("t");
                this.pagecatid = RequestHelper.GetInt("catid", -1);
                string action = RequestHelper.GetString("action");
                CaseCatFactory factory = new CaseCatFactory();
                if (this.paget == "add")
                {
                    if (this.pagecatid == -1)
                    {
                        base.Response.Redirect("casecatsel.aspx");
                    }
                    this.currentCate = factory.GetById(pagecatid);
                    this.pageInfo = new LawCaseModel();
                    this.pageInfo.lawyerid = this.loginLawyer.lid;
                }
                else if (this.paget == "edit")
                {
                    this.pageid = RequestHelper.GetInt("cid", 0);
                    this.pageInfo = this.fac.GetById((long) this.pageid);
                    this.currentCate = factory.GetById((long) this.pageInfo.catid);
                    LawCaseFlgwModel model = (LawCaseFlgwModel) SerializeHelper.LoadFromXml(typeof(LawCaseFlgwModel), this.pageInfo.extmodelxml);
                    if (model != null)
                    {
                        this.extInfo = model;
                    }
                    if ((this.loginLawyer.userlevel < 10) && ((this.pageInfo.lawyerid != this.loginLawyer.lid) && (this.pageInfo.colawyerid != this.loginLawyer.lid)))
                    {
                        UtilHelper.OutputJsTip(this.Page, "没有权限修改此案件信息！", "caselist.aspx");
                        return;
                    }
                    int[] collection = new int[] { 8, 14, 0x12, 0x18, 0x19, 0x1b, 0x21, 0x27, 0x2d };
                    List<int> list = new List<int>();
                    list.AddRange(collection);
                    if (list.Contains(this.pageInfo.stateid))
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
                    model.createtime = DateTime.Now;
                    model.lastmodifiedtime = model.createtime;
                    model.catid = RequestHelper.GetInt("catid", -1);
                    model.catabbr = this.currentCate.catabbr;
                    model.serialnumber = this.BuildSerialnumber(model.createtime.Year, this.currentCate.catabbr);
                    model.approved = 0;
                    LawCaseFlgwModel model2 = new LawCaseFlgwModel();
                    model2.starttime = RequestHelper.GetSelectDateTime("starttime", UtilHelper.MinDateTime);
                    model2.endtime = RequestHelper.GetSelectDateTime("endtime", UtilHelper.MinDateTime);
                    model2.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    model2.bananfei = RequestHelper.GetInt("bananfei", 0);
                    model2.unpaidreason = RequestHelper.GetString("unpaidreason");
                    model2.remark = RequestHelper.GetString("remark");
                    model.extmodelxml = SerializeHelper.SaveToString(model2);
                    int cid = this.fac.Insert(model);
                    RemindDateBLL.RemindFlgwEnddate(cid, this.pagecatid, model2.endtime);
                    RemindDateBLL.SendNewCaseRemind(model);
                    UtilHelper.OutputJsTip(this.Page, "新增案件成功！", "casedoc.aspx?cid=" + cid);
                }
                else if (t == "edit")
                {
                    LawCaseModel byId = this.fac.GetById((long) RequestHelper.GetInt("cid", 0));
                    byId.brief = RequestHelper.GetString("brief");
                    byId.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    byId.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    byId.clientid = RequestHelper.GetInt("clientid", -1);
                    byId.clientname = RequestHelper.GetString("clientname");
                    byId.stateid = RequestHelper.GetInt("stateid", 0);
                    byId.summary = RequestHelper.GetString("summary");
                    byId.lastmodifiedtime = DateTime.Now;
                    byId.catid = RequestHelper.GetInt("catid", -1);
                    byId.catabbr = this.currentCate.catabbr;
                    LawCaseFlgwModel model3 = new LawCaseFlgwModel();
                    model3.starttime = RequestHelper.GetSelectDateTime("starttime", UtilHelper.MinDateTime);
                    model3.endtime = RequestHelper.GetSelectDateTime("endtime", UtilHelper.MinDateTime);
                    model3.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    model3.bananfei = RequestHelper.GetInt("bananfei", 0);
                    model3.unpaidreason = RequestHelper.GetString("unpaidreason");
                    model3.remark = RequestHelper.GetString("remark");
                    byId.extmodelxml = SerializeHelper.SaveToString(model3);
                    this.fac.Update(byId);
                    RemindDateBLL.RemindFlgwEnddate(byId.cid, this.pagecatid, model3.endtime);
                    UtilHelper.OutputJsTip(this.Page, "修改案件成功！", "casedoc.aspx?cid=" + byId.cid);
                }
            }
        }
    }
}
