/*
 * Lets the logged-in lawyer register or change their own entry in the staff contact list; the
 * record is always looked up by loginLawyer.lid, never by a query value. On the first GET the
 * stored entry is shown, or, if none exists, a new one prefilled from the login's email, mobile
 * and tel. SavePost runs in the same request and, for action=save, inserts or updates that entry
 * from the form.
 */
using System;
using System.Web.UI;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class employeecontactedit : BasePage
    {
        public EmployeeContactModel pageInfo;
        public string paget = "";
        public string pageid = "";
        private EmployeeContactFactory fac = new EmployeeContactFactory();
        private LawyerFactory lfc = new LawyerFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");
                pageInfo = fac.GetByLawyerId(loginLawyer.lid);
                // A null result means this lawyer has no contact entry yet; the prefilled model is
                // only for the form and is not saved here.
                if (pageInfo == null)
                {
                    var lfi = loginLawyer;
                    pageInfo = new EmployeeContactModel();
                    pageInfo.lawyerid = lfi.lid;
                    pageInfo.email = lfi.email;
                    pageInfo.mobilephone = lfi.mobile;
                    pageInfo.telphone = lfi.tel;
                }
                SavePost(action);
            }
        }
        private void SavePost(string action)
        {
            if (action == "save")
            {
                // Looked up again instead of reusing pageInfo. Both branches copy the same eight
                // form fields, set lawyerid to the login's lid and stamp updatedate with the
                // current time.
                var info = fac.GetByLawyerId(loginLawyer.lid);
                if (info == null)
                {
                    info = new EmployeeContactModel();
                    info.department = RequestHelper.GetString("department");
                    info.email = RequestHelper.GetString("email");
                    info.lawyerid = loginLawyer.lid;
                    info.mobilephone = RequestHelper.GetString("mobilephone");
                    info.position = RequestHelper.GetString("position");
                    info.qqnumber = RequestHelper.GetString("qqnumber");
                    info.sex = RequestHelper.GetString("sex");
                    info.telphone = RequestHelper.GetString("telphone");
                    info.wxnumber = RequestHelper.GetString("wxnumber");
                    info.updatedate = DateTime.Now;
                    fac.Insert(info);
                }
                else
                {
                    info.department = RequestHelper.GetString("department");
                    info.email = RequestHelper.GetString("email");
                    info.lawyerid = loginLawyer.lid;
                    info.mobilephone = RequestHelper.GetString("mobilephone");
                    info.position = RequestHelper.GetString("position");
                    info.qqnumber = RequestHelper.GetString("qqnumber");
                    info.sex = RequestHelper.GetString("sex");
                    info.telphone = RequestHelper.GetString("telphone");
                    info.wxnumber = RequestHelper.GetString("wxnumber");
                    info.updatedate = DateTime.Now;
                    fac.Update(info);
                }
                // Shown after either an insert or an update.
                UtilHelper.OutputJsTip(Page, "通讯录信息更新成功！", "employeecontactlist.aspx");
            }
        }
    }
}
