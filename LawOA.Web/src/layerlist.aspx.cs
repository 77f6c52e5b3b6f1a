/*
 * Paged list of lawyer accounts for Partner level and above, 20 per page, hiding userlevel 99. The
 * query value t can delete an account created within the last day, reset an account's password to
 * a fixed default, or filter by a username substring. After the delete refusal or a search, the
 * list query still runs with the resulting filter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class layerlist : BasePage
    {
        public List<LawyerModel> lawyerList = new List<LawyerModel>();
        public string PagerHtml = "";
        LawyerFactory fac = new LawyerFactory();


        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Partner, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                int pageIndex = RequestHelper.GetInt("p", 1);
                int pageSize = 20;
                int recordCount = 0;
                string swhere = "userlevel<>99";
                string soder = "";
                string t = RequestHelper.GetString("t");

                if (t == "del")
                {
                    int lid = RequestHelper.GetInt("lid", 0);
                    var dbmodel = fac.GetById(lid);
                    // Age is measured from createtime in fractional days. An account 1.5 days old
                    // has TotalDays 1.5 > 1 and is kept, while one up to exactly one day old may
                    // be deleted.
                    if ((DateTime.Now - dbmodel.createtime).TotalDays > 1)
                    {
                        UtilHelper.OutputJsTip(this.Page, "账号创建时间已超过一天，不可删除，如需停用账号，请设离职状态即可！", "lawyerlist.aspx");
                    }
                    else
                    {
                        fac.Delete(lid);
                        Response.Redirect("lawyerlist.aspx");
                    }
                }
                else if (t == "resetpwd")
                {
                    int lid = RequestHelper.GetInt("lid", 0);
                    var ulobj = fac.GetById(lid);
                    if (ulobj != null)
                    {
                        // The reset value goes through the same UtilHelper.MD5 used elsewhere, so
                        // it compares like any other stored password hash.
                        ulobj.userpassword = UtilHelper.MD5("888888");
                        fac.Update(ulobj);
                    }
                    Response.Redirect("lawyerlist.aspx");
                }
                else if (t == "search")
                {
                    var searchkw = RequestHelper.GetString("searchkw").Trim();
                    // The keyword passes through SafeCheckSearchKw, single quotes are then
                    // doubled, and the userlevel<>99 filter is kept alongside the like pattern.
                    searchkw = UtilHelper.SafeCheckSearchKw(searchkw);
                    if (!string.IsNullOrEmpty(searchkw))
                    {
                        swhere = string.Format("userlevel<>99 and username like '%{0}%'", searchkw.Replace("'", "''"));
                    }
                }

                lawyerList = fac.GetList(swhere, soder, pageIndex, pageSize, ref recordCount);
                this.PagerHtml = UtilHelper.BuildAdminPager("共有 {0} 个律师", recordCount, pageSize, pageIndex, "?p={0}");
            }
        }

        /// <summary>
        /// Returns the uppercase spell code of the given text as produced by ChineseSpell.
        /// </summary>
        public string GetSpellCode(string str)
        {
            return ChineseSpell.MakeSpellCode(str, "", SpellOptions.UCase);
        }
    }
}
