/*
 * Loads one case by the cid request value for display, together with its category. The extra
 * details in extmodelxml are read as a LawCaseMsModel, and the empty extInfo is kept when that XML
 * does not load. OpStagedesc turns those details into the stage summary text that the page shows.
 */
using System;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseview_ms : BasePage
    {
        public LawCaseModel pageInfo;
        public LawCaseMsModel extInfo = new LawCaseMsModel();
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
                LawCaseMsModel lawCaseMsModel = (LawCaseMsModel)SerializeHelper.LoadFromXml(typeof(LawCaseMsModel), this.pageInfo.extmodelxml);
                if (lawCaseMsModel != null)
                {
                    this.extInfo = lawCaseMsModel;
                }
            }
        }

        /// <summary>
        /// Splits stagedesc on commas, dropping empty entries. Each recognised stage name is
        /// written out followed by its own note field in brackets and a space; unrecognised names
        /// are skipped. For example, "一审,执行" with notes A and B gives "一审(A) 执行(B) ", trailing
        /// space included. A null or empty stagedesc gives "".
        /// </summary>
        public string OpStagedesc(LawCaseMsModel msinfo)
        {
            if (!string.IsNullOrEmpty(msinfo.stagedesc))
            {
                string result = "";
                string[] stageNames = msinfo.stagedesc.Split(new string[]
				{
					","
				}, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stageNames.Length; i++)
                {
                    string stage = stageNames[i];
                    // Names must match exactly, so a name with surrounding spaces adds nothing.
                    if (stage == "一审")
                    {
                        result = result + "一审(" + msinfo.stageyishensm + ") ";
                    }
                    else
                    {
                        if (stage == "二审")
                        {
                            result = result + "二审(" + msinfo.stageershensm + ") ";
                        }
                        else
                        {
                            if (stage == "再审")
                            {
                                result = result + "再审(" + msinfo.stagezaishensm + ") ";
                            }
                            else
                            {
                                if (stage == "劳动人事仲裁")
                                {
                                    result = result + "劳动人事仲裁(" + msinfo.stageldrszcsm + ") ";
                                }
                                else
                                {
                                    if (stage == "商事仲裁")
                                    {
                                        result = result + "商事仲裁(" + msinfo.stagesssm + ") ";
                                    }
                                    else
                                    {
                                        if (stage == "执行")
                                        {
                                            result = result + "执行(" + msinfo.stagezxsm + ") ";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }
            return "";
        }
    }
}
