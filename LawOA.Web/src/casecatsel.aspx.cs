/*
 * Loads case categories whose ordernum is not zero, sorted by ordernum, into cates, and offers
 * ChineseToSpell, which returns a string's first-letter spelling code via ChineseSpell.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LawOA.Core; 

namespace LawOA.Web.lawoa
{
public class casecatsel : BasePage
{
    public List<CaseCatModel> cates = new List<CaseCatModel>();
    protected void Page_Load(object sender, EventArgs e)
    {
        Security.CheckRedirect(UserLevelType.Lawyer,ref loginLawyer);
        if (!Page.IsPostBack)
        {
            CaseCatFactory fac = new CaseCatFactory();
            cates = fac.GetList("ordernum<>0", "ordernum asc");
        }
    }
    public string ChineseToSpell(string str)
    {
        return ChineseSpell.MakeSpellCode(str, "", SpellOptions.FirstLetterOnly);
    }
}
}
