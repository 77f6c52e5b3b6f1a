/*
 * Prepares the document page for one case; both edit pages redirect here after a save. It first
 * checks that the logged-in lawyer may handle the case. It then sorts the category's document
 * templates into three groups: view-only templates, editable ones that already have a document for
 * this case, and editable ones still without one. Finally it turns the case's uploaded files into
 * two comma-joined script fragments for a client-side file preview.
 */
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

        /// <summary>
        /// Linear scan that returns true as soon as any document uses the template id, and false
        /// for an empty list.
        /// </summary>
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

        /// <summary>
        /// Returns false for the listed stateid values, which the edit pages also refuse to modify,
        /// and true for every other state.
        /// </summary>
        public bool CheckIsAddEditDoc(int stateid)
        {
            int[] archivedStates = new int[] { 8, 14, 18, 24, 25, 27, 33, 39, 45 };
            List<int> archivedStateList = new List<int>();
            archivedStateList.AddRange(archivedStates);
            if (archivedStateList.Contains(stateid))
            {
                return false;
            }
            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref this.loginLawyer);
            if (!base.Page.IsPostBack)
            {
                int cid = RequestHelper.GetInt("cid", 0);
                LawCaseFactory lawCaseFactory = new LawCaseFactory();
                CaseDocFactory caseDocFactory = new CaseDocFactory();
                CaseDocTplFactory caseDocTplFactory = new CaseDocTplFactory();
                this.caseInfo = lawCaseFactory.GetById(cid);
                // Users below Partner level get through only as the case's lawyer or co-lawyer.
                // Others get a script tip and a redirect to the case list, and every list stays
                // empty.
                if ((this.loginLawyer.userlevel < UserLevelType.Partner) && ((this.caseInfo.lawyerid != this.loginLawyer.lid) && (this.caseInfo.colawyerid != this.loginLawyer.lid)))
                {
                    UtilHelper.OutputJsTip(this.Page, "没有权限处理此案件的范文附件！", "caselist.aspx");
                    return;
                }
                List<CaseDocModel> caseDocs = caseDocFactory.GetByCid(cid);
                this.tplList = caseDocTplFactory.GetByCatId(this.caseInfo.catid);
                // tplList keeps every template, and each one lands in exactly one of viewtplList,
                // yttplList or wttplList.
                foreach (CaseDocTplModel model in this.tplList)
                {
                    if (model.isedit)
                    {
                        if (this.CheckExistTpl(caseDocs, model.tplid))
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
                List<CaseFileModel> caseFiles = new CaseFileFactory().GetByCid(cid);
                // Counting from 1 makes i equal Count on the last file, which is written without a
                // trailing comma, so three files give "a,b,c". Each config object uses fid both as
                // its key and in the delete url. The filename is JavaScript-escaped before it
                // becomes the caption.
                for (int i = 1; i <= caseFiles.Count; i++)
                {
                    CaseFileModel caseFile = caseFiles[i - 1];
                    this.initialPreview = this.initialPreview + string.Format("\"<i class='fa fa-file-word-o'></i>\"{0}", (caseFiles.Count == i) ? "" : ",");
                    this.initialPreviewConfig = this.initialPreviewConfig + string.Format("{{ caption: \"{0}\", size: {1}, width: \"120px\", url: \"upload_ajax.ashx?action=delfile&fid={2}\", key: {2},downloadUrl: \"{3}\"}}{4}", System.Web.HttpUtility.JavaScriptStringEncode(caseFile.filename), caseFile.filesize, caseFile.fid, caseFile.filepath, (caseFiles.Count == i) ? "" : ",");
                }
            }
        }
    }
}
