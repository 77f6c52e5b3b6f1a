/*
 * On the first GET, after the lawyer-level check, reads the case named by cid and its category,
 * then turns the case's extmodelxml into a LawCaseZxModel for display.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    /// <summary>
    /// 案件管理-查看案件
    /// </summary>
    public class caseview_zx : BasePage
    {
        public LawCaseModel pageInfo;
        /// <summary>
        /// Replaced only when the XML yields a non-null model; otherwise the page renders this
        /// empty instance.
        /// </summary>
        public LawCaseZxModel extInfo = new LawCaseZxModel();
        public CaseCatModel currentCate = new CaseCatModel();
        private LawCaseFactory fac = new LawCaseFactory();
        private CaseCatFactory catfac = new CaseCatFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int cid = RequestHelper.GetInt("cid", 0);
                pageInfo = fac.GetById(cid);
                currentCate = catfac.GetById(pageInfo.catid);
                LawCaseZxModel ext = (LawCaseZxModel)SerializeHelper.LoadFromXml(typeof(LawCaseZxModel), pageInfo.extmodelxml);
                if (ext != null)
                {
                    extInfo = ext;
                }
            }
        }
    }
}
