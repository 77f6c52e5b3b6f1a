/*
 * Loads one case by the cid request value for display, together with its category. The extra
 * details stored as XML in extmodelxml are read as a LawCaseFlgwModel. When that XML does not
 * load, extInfo stays the empty instance, so the page still has an object to bind.
 */
using System;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseview_flgw : BasePage
    {
        public LawCaseModel pageInfo;
        public LawCaseFlgwModel extInfo = new LawCaseFlgwModel();
        public CaseCatModel currentCate = new CaseCatModel();
        private LawCaseFactory fac = new LawCaseFactory();
        private CaseCatFactory catfac = new CaseCatFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!base.Page.IsPostBack)
            {
                int cid = RequestHelper.GetInt("cid", 0);
                this.pageInfo = this.fac.GetById(cid);
                this.currentCate = this.catfac.GetById(this.pageInfo.catid);
                LawCaseFlgwModel lawCaseFlgwModel = (LawCaseFlgwModel)SerializeHelper.LoadFromXml(typeof(LawCaseFlgwModel), this.pageInfo.extmodelxml);
                if (lawCaseFlgwModel != null)
                {
                    this.extInfo = lawCaseFlgwModel;
                }
            }
        }
    }
}
