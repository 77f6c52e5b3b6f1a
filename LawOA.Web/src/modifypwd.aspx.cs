/*
 * Lets the logged-in user change their own password through the modpwd action. The current entry
 * is hashed with UtilHelper.MD5 and compared with the hash on loginLawyer, and the two new entries
 * must match. Only then is the new hash saved and the user sent to logout.aspx to sign in again.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class modifypwd : BasePage
    {
        LawyerFactory fac = new LawyerFactory();

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                string action = RequestHelper.GetString("action");

                if (action == "modpwd")
                {
                    string cpwd = RequestHelper.GetString("currentpwd");
                    string npwd = RequestHelper.GetString("newpwd");
                    string repwd = RequestHelper.GetString("renewpwd");
                                        
                    string mcpwd = UtilHelper.MD5(cpwd);                    

                    // The checks run in order, wrong current password before mismatched new
                    // entries, so only one message is shown.
                    if (loginLawyer.userpassword != mcpwd)
                    {
                        UtilHelper.OutputJsTip(this, "当前密码错误！","modifypwd.aspx");
                    }
                    else if (npwd != repwd)
                    {
                        UtilHelper.OutputJsTip(this, "两次输入的新密码不同！", "modifypwd.aspx"); 
                    }
                    else
                    {
                        loginLawyer.userpassword = UtilHelper.MD5(npwd);
                        // loginLawyer itself is modified and saved, so the in-memory object also
                        // holds the new hash.
                        fac.Update(loginLawyer);
                        UtilHelper.OutputJsTip(this, "密码修改成功，点确定重新登陆系统！", "logout.aspx");
                    }
                }
            }
        }
    }
}
