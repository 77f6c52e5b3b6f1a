/*
 * Home page guarded by the Partner-level check; on the first GET it creates a fresh IndexPageModel
 * for the markup to read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    /// <summary>
    /// 主页
    /// </summary>
    public class index : BasePage
    {
        public IndexPageModel pageInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Partner, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                pageInfo = new IndexPageModel();
            }
        }
    }
}
