using System;
using System.Collections.Generic;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseedit_zx : LawOA.Core.BasePage
    {
        public string paget = "";

        public int pageid = -1;

        public int pagecatid = -1;

        public LawOA.Core.LawCaseModel pageInfo;

        public LawOA.Core.LawCaseZxModel extInfo = new LawOA.Core.LawCaseZxModel();

        private LawOA.Core.LawCaseFactory fac = new LawOA.Core.LawCaseFactory();

        public LawOA.Core.CaseCatModel currentCate;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Security.CheckRedirect(3, ref loginLawyer);
            if (!base.Page.IsPostBack)
            {
                this.paget = RequestHelper.GetString("t");
                this.pagecatid = RequestHelper.GetInt("catid", -1);
                string action = RequestHelper.GetString("action");
                LawOA.Core.CaseCatFactory caseCatFactory = new LawOA.Core.CaseCatFactory();
                if (this.paget == "add")
                {
                    if (this.pagecatid == -1)
                    {
                        base.Response.Redirect("casecatsel.aspx");
                    }
                    this.currentCate = caseCatFactory.GetById(this.pagecatid);
                    this.pageInfo = new LawOA.Core.LawCaseModel();
                    this.pageInfo.lawyerid = this.loginLawyer.lid;
                }
                else
                {
                    if (this.paget == "edit")
                    {
                        this.pageid = RequestHelper.GetInt("cid", 0);
                        this.pageInfo = this.fac.GetById(this.pageid);
                        this.currentCate = caseCatFactory.GetById(this.pageInfo.catid);
                        LawOA.Core.LawCaseZxModel lawCaseZxModel = (LawOA.Core.LawCaseZxModel)SerializeHelper.LoadFromXml(new LawOA.Core.LawCaseZxModel().GetType(), this.pageInfo.extmodelxml);
                        if (lawCaseZxModel != null)
                        {
                            this.extInfo = lawCaseZxModel;
                        }
                        if (this.loginLawyer.userlevel < 10 && this.pageInfo.lawyerid != this.loginLawyer.lid && this.pageInfo.colawyerid != this.loginLawyer.lid)
                        {
                            UtilHelper.OutputJsTip(base.Page, "没有权限修改此案件信息！", "caselist.aspx");
                            return;
                        }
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
                this.SavePost(action, this.paget);
            }
        }

        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "add")
                {
                    LawOA.Core.LawCaseModel lawCaseModel = new LawOA.Core.LawCaseModel();
                    lawCaseModel.brief = RequestHelper.GetString("brief");
                    lawCaseModel.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    lawCaseModel.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    lawCaseModel.clientid = RequestHelper.GetInt("clientid", -1);
                    lawCaseModel.stateid = RequestHelper.GetInt("stateid", 0);
                    lawCaseModel.summary = RequestHelper.GetString("summary");
                    lawCaseModel.createtime = System.DateTime.Now;
                    lawCaseModel.lastmodifiedtime = System.DateTime.Now;
                    lawCaseModel.catid = RequestHelper.GetInt("catid", -1);
                    lawCaseModel.catabbr = this.currentCate.catabbr;
                    lawCaseModel.serialnumber = base.BuildSerialnumber(lawCaseModel.createtime.Year, this.currentCate.catabbr);
                    lawCaseModel.approved = 0;
                    lawCaseModel.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    lawCaseModel.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    LawOA.Core.LawCaseZxModel lawCaseZxModel = new LawOA.Core.LawCaseZxModel();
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
                    int num = this.fac.Insert(lawCaseModel);
                    RemindDateBLL.RemindBlockdepositsenddate(num, this.pagecatid, lawCaseZxModel.blockdepositsenddate);
                    RemindDateBLL.SendNewCaseRemind(lawCaseModel);
                    UtilHelper.OutputJsTip(base.Page, "新增案件成功！", "casedoc.aspx?cid=" + num);
                    return;
                }
                if (t == "edit")
                {
                    LawOA.Core.LawCaseModel byId = this.fac.GetById(RequestHelper.GetInt("cid", 0));
                    byId.brief = RequestHelper.GetString("brief");
                    byId.lawyerid = RequestHelper.GetInt("lawyerid", this.loginLawyer.lid);
                    byId.colawyerid = RequestHelper.GetInt("colawyerid", -1);
                    byId.clientid = RequestHelper.GetInt("clientid", -1);
                    byId.stateid = RequestHelper.GetInt("stateid", 0);
                    byId.summary = RequestHelper.GetString("summary");
                    byId.lastmodifiedtime = System.DateTime.Now;
                    byId.catid = RequestHelper.GetInt("catid", -1);
                    byId.catabbr = this.currentCate.catabbr;
                    byId.opposingpartyname = RequestHelper.GetString("opposingpartyname");
                    byId.dateguidang = RequestHelper.GetSelectDateTime("dateguidang", UtilHelper.MinDateTime);
                    LawOA.Core.LawCaseZxModel lawCaseZxModel2 = new LawOA.Core.LawCaseZxModel();
                    lawCaseZxModel2.opposingpartylinkman = RequestHelper.GetString("opposingpartylinkman");
                    lawCaseZxModel2.opposingpartylinktel = RequestHelper.GetString("opposingpartylinktel");
                    lawCaseZxModel2.fayuancaseno = RequestHelper.GetString("fayuancaseno");
                    lawCaseZxModel2.clientrole = RequestHelper.GetString("clientrole");
                    lawCaseZxModel2.dateshouan = RequestHelper.GetSelectDateTime("dateshouan", UtilHelper.MinDateTime);
                    lawCaseZxModel2.datelian = RequestHelper.GetSelectDateTime("datelian", UtilHelper.MinDateTime);
                    lawCaseZxModel2.datetingzheng = RequestHelper.GetSelectDateTime("datetingzheng", UtilHelper.MinDateTime);
                    lawCaseZxModel2.datejiean = RequestHelper.GetSelectDateTime("datejiean", UtilHelper.MinDateTime);
                    lawCaseZxModel2.blockdeposits = RequestHelper.GetString("blockdeposits");
                    lawCaseZxModel2.blockdepositsstartdate = RequestHelper.GetSelectDateTime("blockdepositsstartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.blockdepositsenddate = RequestHelper.GetSelectDateTime("blockdepositsenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.detainmovable = RequestHelper.GetString("detainmovable");
                    lawCaseZxModel2.detainmovablestartdate = RequestHelper.GetSelectDateTime("detainmovablestartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.detainmovableenddate = RequestHelper.GetSelectDateTime("detainmovableenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.detainrealty = RequestHelper.GetString("detainrealty");
                    lawCaseZxModel2.detainrealtystartdate = RequestHelper.GetSelectDateTime("detainrealtystartdate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.detainrealtyenddate = RequestHelper.GetSelectDateTime("detainrealtyenddate", UtilHelper.MinDateTime);
                    lawCaseZxModel2.modeofpayment = RequestHelper.GetInt("modeofpayment", 0);
                    lawCaseZxModel2.biaodie = RequestHelper.GetInt("biaodie", 0);
                    lawCaseZxModel2.lvshifei = RequestHelper.GetInt("lvshifei", 0);
                    lawCaseZxModel2.bananfei = RequestHelper.GetInt("bananfei", 0);
                    lawCaseZxModel2.unpaidreason = RequestHelper.GetString("unpaidreason");
                    lawCaseZxModel2.fxdllsfjfbz = RequestHelper.GetString("fxdllsfjfbz");
                    lawCaseZxModel2.zhubanfaguan = RequestHelper.GetString("zhubanfaguan");
                    lawCaseZxModel2.yitingchengyuan = RequestHelper.GetString("yitingchengyuan");
                    lawCaseZxModel2.shujiyuan = RequestHelper.GetString("shujiyuan");
                    lawCaseZxModel2.remark = RequestHelper.GetString("remark");
                    byId.extmodelxml = SerializeHelper.SaveToString(lawCaseZxModel2);
                    this.fac.Update(byId);
                    RemindDateBLL.RemindBlockdepositsenddate(byId.cid, this.pagecatid, lawCaseZxModel2.blockdepositsenddate);
                    UtilHelper.OutputJsTip(base.Page, "修改案件成功！", "casedoc.aspx?cid=" + byId.cid);
                }
            }
        }
    }
}
