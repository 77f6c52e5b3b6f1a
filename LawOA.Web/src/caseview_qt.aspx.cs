using System;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseview_qt : LawOA.Core.BasePage
    {
        public LawOA.Core.LawCaseModel pageInfo;
        public LawOA.Core.LawCaseQtModel extInfo = new LawOA.Core.LawCaseQtModel();
        public LawOA.Core.CaseCatModel currentCate = new LawOA.Core.CaseCatModel();
        private LawOA.Core.LawCaseFactory fac = new LawOA.Core.LawCaseFactory();
        private LawOA.Core.CaseCatFactory catfac = new LawOA.Core.CaseCatFactory();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Security.CheckRedirect(3, ref loginLawyer);
            if (!base.Page.IsPostBack)
            {
                int cid = RequestHelper.GetInt("cid", 0);
                this.pageInfo = this.fac.GetById(cid);
                this.currentCate = this.catfac.GetById(this.pageInfo.catid);
                LawOA.Core.LawCaseQtModel lawCaseQtModel = (LawOA.Core.LawCaseQtModel)SerializeHelper.LoadFromXml(new LawOA.Core.LawCaseQtModel().GetType(), this.pageInfo.extmodelxml);
                if (lawCaseQtModel != null)
                {
                    this.extInfo = lawCaseQtModel;
                }
            }
        }
    }
}
