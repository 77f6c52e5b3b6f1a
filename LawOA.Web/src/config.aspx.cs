/*
 * Edits the system settings behind the Administrater-level check. configInfo is read when the page
 * is created so the form shows the current values. A GET with action=save copies every posted
 * setting into the model from ConfigHelper.Instance(), saves it through ConfigHelper.Save, and
 * sends the user back to config.aspx with a confirmation tip.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class config : BasePage
    {
        public ConfigModel configInfo = ConfigHelper.Instance();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Administrater, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                if (RequestHelper.GetString("action") == "save")
                {
                    ConfigModel model = ConfigHelper.Instance();
                    // Every setting is overwritten from the request, so a field left out of the
                    // form is saved from whatever GetString returns for a missing value.
                    model.PublicLoginKey = RequestHelper.GetString("publickey");
                    model.SysTitle = RequestHelper.GetString("SysTitle");
                    model.SysShortTitle = RequestHelper.GetString("SysShortTitle");
                    model.LoginTitle = RequestHelper.GetString("LoginTitle");
                    model.CaseSNPrestr = RequestHelper.GetString("CaseSNPrestr");
                    model.SendMsgSafeCode = RequestHelper.GetString("SendMsgSafeCode");
                    // Both year bounds take the current year as the GetInt default.
                    model.StartSelectYear = RequestHelper.GetInt("StartSelectYear", DateTime.Now.Year);
                    model.EndSelectYear = RequestHelper.GetInt("EndSelectYear", DateTime.Now.Year);
                    model.SealCate = RequestHelper.GetString("SealCate");
                    model.VacateCate = RequestHelper.GetString("VacateCate");
                    model.InvoicCate = RequestHelper.GetString("InvoicCate");
                    model.IncomeCate = RequestHelper.GetString("IncomeCate");
                    model.ExpenseCate = RequestHelper.GetString("ExpenseCate");
                    model.IEModeCate = RequestHelper.GetString("IEModeCate");
                    ConfigHelper.Save(model);
                    UtilHelper.OutputJsTip(Page, "系统参数设置保存成功！", "config.aspx");
                }
            }
        }
    }
}
