/*
 * Handles the login form post. When action is login, the submitted PublicLoginKey must equal the
 * configured value before the username and password reach Security.Login. On success, the account
 * is loaded by name to choose the landing page: Lawyer level goes to welcome.aspx and every other
 * level to index.aspx. A failure shows Security.Login's error message and returns to the login
 * page.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class login : Page
    {
        public ConfigModel OAConfig = ConfigHelper.Instance();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {                                
                string action = RequestHelper.GetString("action");

                if (action == "login")
                {
                    string uname = RequestHelper.GetString("username");
                    string upwd = RequestHelper.GetString("userpassword"); 
                    var LPK = RequestHelper.GetString("PublicLoginKey");

                    // Checked first, so a wrong key never reaches Security.Login.
                    if(LPK != OAConfig.PublicLoginKey)
                    {
                        UtilHelper.OutputJsTip(this, "公共密钥错误！", "login.aspx");
                        return;
                    }                  
                        
                    var errmsg = "";                    

                    if (Security.Login(uname, upwd, out errmsg))
                    {
                        var ulo = new LawyerFactory().GetByName(uname);
                        Response.Redirect(ulo.userlevel == UserLevelType.Lawyer ? "welcome.aspx" : "index.aspx");
                    }
                    else
                    {
                        UtilHelper.OutputJsTip(this, errmsg, "login.aspx");
                    }
                }
            }
        }
    }
}
