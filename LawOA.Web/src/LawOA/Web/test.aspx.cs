/*
 * A page whose Page_Load runs no code of its own.
 */
using System;
using System.Web.UI;

namespace LawOA.Web
{
    public class test : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
