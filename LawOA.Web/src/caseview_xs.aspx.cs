/*
 * Shows one case. After the lawyer-level check, the first GET loads the case by cid, its category,
 * and the extra fields deserialized from extmodelxml. extInfo stays an empty model when
 * deserialization yields null.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseview_xs : BasePage
    {
        public LawCaseModel pageInfo;
        public LawCaseXsModel extInfo = new LawCaseXsModel();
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
                LawCaseXsModel ext = (LawCaseXsModel)SerializeHelper.LoadFromXml(typeof(LawCaseXsModel), pageInfo.extmodelxml);
                if (ext != null)
                {
                    extInfo = ext;
                }
            }
        }

        /// <summary>
        /// Appends an appeal deadline ten days after dt, so a date on the 1st gives a deadline on
        /// the 11th. Returns an empty string when dt equals UtilHelper.MinDateTime or stagedesc
        /// contains 二审.
        /// </summary>
        public string EchoXpdate(DateTime dt,string stagedesc)
        {
            string retval="";
            if (dt != UtilHelper.MinDateTime && stagedesc.IndexOf("二审") < 0)
            {
                retval = dt.ToString("yyyy-MM-dd");
                retval += "&nbsp;&nbsp;<strong>上诉截止日期：</strong>" + dt.AddDays(10).ToString("yyyy-MM-dd");
            }
            return retval;
        }
    }
}
