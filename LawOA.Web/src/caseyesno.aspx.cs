/*
 * Applies a decision to one case behind the Partner-level check, chosen by the action query value
 * on the first GET: reject, delete or approve. Each branch writes through LawCaseFactory and then
 * emits a script tip that sends the user back to a list. Any other action only loads the case.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class caseyesno : BasePage
    {
        public LawCaseModel pageInfo;
        private LawCaseFactory fac = new LawCaseFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Partner, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");
                int cid = RequestHelper.GetInt("cid", 0);
                pageInfo = fac.GetById(cid);

                // Rejection sets both stateid and approved to 2 and stores the approver, time and
                // comment. Approval below uses 1 for both and leaves approvecomment as it was.
                if (action == "savefp") //驳回
                {
                    string userpspcomment = RequestHelper.GetString("approvecomment");
                    pageInfo.stateid = 2;
                    pageInfo.approved = 2;
                    pageInfo.approvedtime = DateTime.Now;
                    pageInfo.approverid = loginLawyer.lid;
                    pageInfo.approvecomment = userpspcomment;
                    fac.Update(pageInfo);
                    UtilHelper.OutputJsTip(Page, "案件已否批！", "caselist.aspx?action=viewsp&vt=sp&t=dsp");
                }
                else if (action == "del") //删除
                {
                    fac.Delete(cid);
                    UtilHelper.OutputJsTip(Page, "案件已删除！", "caselist.aspx");
                }
                else if (action == "tgsp") //审批
                {
                    pageInfo.stateid = 1;
                    pageInfo.approved = 1;
                    pageInfo.approvedtime = DateTime.Now;
                    pageInfo.approverid = loginLawyer.lid;
                    fac.Update(pageInfo);
                    UtilHelper.OutputJsTip(Page, "案件已通过审批！", "caselist.aspx?action=viewsp&vt=sp&t=dsp");
                }
            }
        }
    }
}
