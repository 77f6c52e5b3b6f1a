namespace LawOA.Web.lawoa
{
    using LawOA.Core;
    using System;
    using System.Collections.Generic;

    public class casedoc : BasePage
    {
        public LawCaseModel caseInfo = new LawCaseModel();
        public string initialPreview = string.Empty;
        public string initialPreviewConfig = string.Empty;
        public List<CaseDocTplModel> tplList = new List<CaseDocTplModel>();
        public List<CaseDocTplModel> viewtplList = new List<CaseDocTplModel>();
        public List<CaseDocTplModel> wttplList = new List<CaseDocTplModel>();
        public List<CaseDocTplModel> yttplList = new List<CaseDocTplModel>();

        public bool CheckExistTpl(List<CaseDocModel> doclist, int tplid)
        {
            foreach (CaseDocModel model in doclist)
            {
                if (model.tplid == tplid)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckIsAddEditDoc(int stateid)
        {
            int[] collection = new int[] { 8, 14, 0x12, 0x18, 0x19, 0x1b, 0x21, 0x27, 0x2d };
            List<int> list = new List<int>();
            list.AddRange(collection);
            if (list.Contains(stateid))
            {
                return false;
            }
            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            LawOA.Core.Security.CheckRedirect((byte) 3, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                int queryInt = RequestHelper.GetInt("cid", 0);
                LawCaseFactory factory = new LawCaseFactory();
                CaseDocFactory factory2 = new CaseDocFactory();
                CaseDocTplFactory factory3 = new CaseDocTplFactory();
                this.caseInfo = factory.GetById((long) queryInt);
                if ((this.loginLawyer.userlevel < 10) && ((this.caseInfo.lawyerid != this.loginLawyer.lid) && (this.caseInfo.colawyerid != this.loginLawyer.lid)))
                {
                    UtilHelper.OutputJsTip(this.Page, "没有权限处理此案件的范文附件！", "caselist.aspx");
                    return;
                }
                List<CaseDocModel> byCid = factory2.GetByCid(queryInt);
                this.tplList = factory3.GetByCatId(this.caseInfo.catid);
                foreach (CaseDocTplModel model in this.tplList)
                {
                    if (model.isedit)
                    {
                        if (this.CheckExistTpl(byCid, model.tplid))
                        {
                            this.yttplList.Add(model);
                        }
                        else
                        {
                            this.wttplList.Add(model);
                        }
                    }
                    else
                    {
                        this.viewtplList.Add(model);
                    }
                }
                List<CaseFileModel> list2 = new CaseFileFactory().GetByCid(queryInt);
                for (int i = 1; i <= list2.Count; i++)
                {
                    CaseFileModel model2 = list2[i - 1];
                    this.initialPreview = this.initialPreview + string.Format("\"<i class='fa fa-file-word-o'></i>\"{0}", (list2.Count == i) ? "" : ",");
                    this.initialPreviewConfig = this.initialPreviewConfig + string.Format("{{ caption: \"{0}\", size: {1}, width: \"120px\", url: \"upload_ajax.ashx?action=delfile&fid={2}\", key: {2},downloadUrl: \"{3}\"}}{4}", new object[] { System.Web.HttpUtility.JavaScriptStringEncode(model2.filename), model2.filesize, model2.fid, model2.filepath, (list2.Count == i) ? "" : "," });
                }
            }
        }
    }
}
