/*
 * Loads the leave request named by the vid query value into pageInfo for the page markup after the
 * LawManagement check. It does this only on a first request, so on postback pageInfo stays null.
 */
using System;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public partial class vacateview : BasePage
    {
        public VacateModel pageInfo = null;
        VacateFactory fac = new VacateFactory();
        LawyerFactory lawFac = new LawyerFactory();
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect((int)Employees_Power.LawManagement, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int vid = RequestHelper.GetInt("vid", 0);
                pageInfo = fac.GetById(vid);
            }
        }
    }
}
