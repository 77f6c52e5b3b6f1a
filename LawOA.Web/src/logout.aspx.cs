/*
 * Calls Security.Logout on every load, passing login.aspx as the page to go to afterwards.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class logout : Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.Logout("login.aspx");
        }
    }
}
