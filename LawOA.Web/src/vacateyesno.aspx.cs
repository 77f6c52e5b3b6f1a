/*
 * Approves or rejects one leave request in a single GET. Page_Load loads the record named by vid
 * into pageInfo, exposes t and vid as paget and pageid for the form, and then calls SavePost,
 * which acts only when action=save.
 */
using System;
using System.Text;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public partial class vacateyesno : BasePage
    {
        VacateFactory fac = new VacateFactory();
        public string paget = "";
        public string pageid = "";
        public VacateModel pageInfo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Access here is gated by the SealManagement power.
            Security.CheckRedirect((int)Employees_Power.SealManagement, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                string action = RequestHelper.GetString("action");
                paget = t;
                int vid = RequestHelper.GetInt("vid", 0);
                pageid = vid.ToString();
                pageInfo = fac.GetById(vid);
                SavePost(action, t);
            }
        }

        /// <summary>
        /// With t=no the request gets approved 2 (rejected), and with t=yes it gets approved 1.
        /// Either way the typed comment, the current time and the logged-in lawyer's id are stored,
        /// and the user is redirected to vacatelist. Any other action or t value leaves the record
        /// untouched and the page renders.
        /// </summary>
        private void SavePost(string action, string t)
        {
            if (action == "save")
            {
                if (t == "no")
                {
                    int vid = RequestHelper.GetInt("vid", 0);
                    // The record is fetched again here, separately from pageInfo, and the changes
                    // go through this copy.
                    VacateModel _model = fac.GetById(vid);
                    _model.approvecomment = RequestHelper.GetString("approvecomment");
                    _model.approved = 2;
                    _model.approvedtime = DateTime.Now;
                    _model.approverid = loginLawyer.lid;
                    fac.Update(_model);
                    Response.Redirect("vacatelist.aspx");
                }
                else if (t == "yes")
                {
                    int vid = RequestHelper.GetInt("vid", 0);
                    VacateModel _model = fac.GetById(vid);
                    _model.approvecomment = RequestHelper.GetString("approvecomment");
                    _model.approved = 1;
                    _model.approvedtime = DateTime.Now;
                    _model.approverid = loginLawyer.lid;
                    fac.Update(_model);
                    Response.Redirect("vacatelist.aspx");
                }
            }
        }
    }
}
