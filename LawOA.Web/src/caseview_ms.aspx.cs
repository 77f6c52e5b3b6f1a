using System;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseview_ms : LawOA.Core.BasePage
    {
        public LawOA.Core.LawCaseModel pageInfo;
        public LawOA.Core.LawCaseMsModel extInfo = new LawOA.Core.LawCaseMsModel();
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
                LawOA.Core.LawCaseMsModel lawCaseMsModel = (LawOA.Core.LawCaseMsModel)SerializeHelper.LoadFromXml(new LawOA.Core.LawCaseMsModel().GetType(), this.pageInfo.extmodelxml);
                if (lawCaseMsModel != null)
                {
                    this.extInfo = lawCaseMsModel;
                }
            }
        }

        public string OpStagedesc(LawOA.Core.LawCaseMsModel msinfo)
        {
            if (!string.IsNullOrEmpty(msinfo.stagedesc))
            {
                string result = "";
                string[] stageNames = msinfo.stagedesc.Split(new string[]
				{
					","
				}, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stageNames.Length; i++)
                {
                    string stage = stageNames[i];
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
