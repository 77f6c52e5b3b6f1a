/*
 * Covers the case lists: the main list and its search, the approval queues, the home and welcome
 * page reminders, deletion rights and conflict search. Add posts the civil case form. Lists then
 * checks whether a page links to a case's view page, and Count reads the total a list reports.
 * Because the Site fixture is shared, lists may hold cases from other tests. Checks therefore look
 * for specific ids, or compare a count before and after.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class CaseListTests : IClassFixture<Site>
    {
        readonly Site site;

        public CaseListTests(Site site) { this.site = site; }

        /// <summary>Adds a civil case through caseedit_ms.aspx; returns its id.</summary>
        static string Add(Browser b, string brief, string client, string opposing, string clientid = "-1") =>
            b.SaveCase("ms", "add", "-1", 0, ("brief", brief), ("stateid", "0"), ("clientname", client),
                ("opposingpartyname", opposing), ("colawyerid", "-1"), ("clientid", clientid)).cid;

        /// <summary>
        /// Prefixes the search flags and appends each escaped pair; with no pairs it runs an
        /// unfiltered search.
        /// </summary>
        static string Search(Browser b, params (string name, string value)[] q) =>
            b.Get("caselist.aspx?action=search&vt=so" + string.Concat(q.Select(f => "&" + f.name + "=" + Uri.EscapeDataString(f.value))));

        /// <summary>
        /// Requiring the closing quote keeps cid 12 from matching a link to cid 123.
        /// </summary>
        static bool Lists(string html, string cid) => html.Contains("caseview_ms.aspx?cid=" + cid + "\"");

        /// <summary>
        /// Reads the total from the list's count line; returns an empty string when none is shown.
        /// </summary>
        static string Count(string html) => Regex.Match(html, @"共有 (\d+) 条").Groups[1].Value;

        [Fact]
        public void CasesAreListedAndFoundBySerialNumberClientAndDateRange()
        {
            Browser admin = site.Admin();
            string a = Add(admin, "买卖合同纠纷", "搜索甲公司", "搜索乙公司"), b = Add(admin, "借款纠纷", "搜索丙公司", "搜索丁公司");

            string list = admin.Get("caselist.aspx");
            Assert.True(Lists(list, a) && Lists(list, b));
            // Row links are HTML-encoded, so a literal & appears as &amp; in the page.
            foreach (string link in new[] { "caseedit_ms.aspx?t=edit&amp;cid=", "casedoc.aspx?cid=", "caseyesno.aspx?cid=", "caselist.aspx?action=del&amp;cid=" })
                Assert.Contains(link + a + "\"", list);
            Assert.Contains("name=\"dateshouanstart\"", admin.Get("caselist.aspx?vt=so"));

            // The serial reads ls, a four-digit year, a letter, then two three-digit counters
            // joined by an underscore.
            string serial = Regex.Match(admin.Get("caseview_ms.aspx?cid=" + a), @"<td>(ls\d{4}A\d{3}_\d{3})</td>").Groups[1].Value;
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // Each search is narrow enough that only case a matches, so the total must be exactly
            // 1.
            foreach (string found in new[] {
                Search(admin, ("serialnumber", serial)),
                Search(admin, ("clientname", "搜索甲")),
                Search(admin, ("opposingpartyname", "搜索乙"), ("dateshouanstart", today), ("dateshouanend", today)) })
            {
                Assert.True(Lists(found, a));
                Assert.Equal("1", Count(found));
            }
            // All cases are created today, so a range starting tomorrow, or one ending yesterday,
            // finds none.
            Assert.Equal("0", Count(Search(admin, ("dateshouanstart", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd")))));
            Assert.Equal("0", Count(Search(admin, ("dateshouanend", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")))));
        }

        [Fact]
        public void ApprovalLeavesThePendingListAndRefusalShowsItsComment()
        {
            Browser admin = site.Admin();
            string a = Add(admin, "审批甲案", "审批委托人甲", ""), b = Add(admin, "审批乙案", "审批委托人乙", "");
            const string pending = "caselist.aspx?action=viewsp&vt=sp&t=dsp";
            string list = admin.Get(pending);
            Assert.True(Lists(list, a) && Lists(list, b));
            // The sort link in the header keeps the pending-queue parameters.
            Assert.Contains("<a href=\"caselist.aspx?ob=brief&amp;ot=asc&amp;action=viewsp&amp;vt=sp&amp;t=dsp\">", list);
            Assert.Contains("审批委托人甲", admin.Get("caseyesno.aspx?cid=" + a));

            // tgsp approves case a; savefp refuses case b with a comment.
            Assert.StartsWith("案件已通过审批", Browser.Alert(admin.Get("caseyesno.aspx?action=tgsp&cid=" + a)));
            Assert.StartsWith("案件已否批", Browser.Alert(admin.Post("caseyesno.aspx?action=savefp&cid=" + b, ("approvecomment", "材料不全请补充"))));

            list = admin.Get(pending);
            Assert.False(Lists(list, a) || Lists(list, b));
            // Approved cases move to the brsp list, and refused ones, with their comment, to the
            // brfp list.
            Assert.True(Lists(admin.Get("caselist.aspx?action=viewsp&vt=sp&t=brsp"), a));
            string refused = admin.Get("caselist.aspx?action=viewsp&vt=sp&t=brfp");
            Assert.True(Lists(refused, b) && !Lists(refused, a));
            Assert.Contains("材料不全请补充", refused);
            Assert.Contains("<td>未通过 ", admin.Get("caseview_ms.aspx?cid=" + b));
        }

        [Fact]
        public void AnApprovedCaseIsListedAsNotArchivedOnTheHomePageUntilItIsArchived()
        {
            Browser admin = site.Admin();
            // The count of 未归档案件 on index.aspx and whether its list links to the case, from one load of the page.
            (int, bool) Home(string cid)
            {
                string html = admin.Get("index.aspx");
                return (int.Parse(Regex.Match(html, "未归档案件：(\\d+)").Groups[1].Value),
                        Regex.Match(html, "<h2>未归档案件</h2>(.*?)</ul>", RegexOptions.Singleline).Value.Contains("caseview_ms.aspx?cid=" + cid + "\""));
            }
            string cid = Add(admin, "归档前案件", "归档委托人", "");
            var (before, listed) = Home(cid);
            // A pending case is neither counted nor listed.
            Assert.False(listed);
            admin.Get("caseyesno.aspx?action=tgsp&cid=" + cid);
            // Approval adds one to the count and lists the case.
            Assert.Equal((before + 1, true), Home(cid));
            // State 8 archives a civil case, which takes the count back down and drops the case
            // from the list.
            admin.SaveCase("ms", "edit", cid, 0, ("brief", "归档前案件"), ("stateid", "8"), ("clientname", "归档委托人"), ("colawyerid", "-1"), ("clientid", "-1"));
            Assert.Equal((before, false), Home(cid));
        }

        [Fact]
        public void OnlyTheAdministratorDeletesACaseAndALawyerListsOnlyHisOwn()
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            string a = Add(admin, "删除甲案", "删除委托人", ""), own = Add(lawyer, "律师自办案", "律师委托人", "");

            string mine = lawyer.Get("caselist.aspx");
            Assert.True(Lists(mine, own) && !Lists(mine, a));
            // Both the plain list and an unfiltered search show the lawyer only his own case.
            mine = Search(lawyer);
            Assert.True(Lists(mine, own) && !Lists(mine, a));
            Assert.StartsWith("您无权限删除案件", Browser.Alert(lawyer.Get("caselist.aspx?action=del&cid=" + a)));
            // Deleting through caseyesno sends the lawyer to the login page.
            lawyer.Get("caseyesno.aspx?action=del&cid=" + a);
            Assert.Equal("/login.aspx", lawyer.LastPath);
            Assert.True(Lists(admin.Get("caselist.aspx"), a));

            Assert.StartsWith("已删除案件", Browser.Alert(admin.Get("caselist.aspx?action=del&cid=" + a)));
            // Deleting a case that is already gone still returns a list page.
            Assert.Contains("共有", admin.Get("caselist.aspx?action=del&cid=" + a));
            // The administrator can delete the lawyer's case through caseyesno.
            Assert.StartsWith("案件已删除", Browser.Alert(admin.Get("caseyesno.aspx?action=del&cid=" + own)));
            string list = admin.Get("caselist.aspx");
            Assert.False(Lists(list, a) || Lists(list, own));
        }

        [Fact]
        public void ConflictSearchFindsTheCasesWhoseClientIsTheNamedOpposingParty()
        {
            Browser admin = site.Admin();
            admin.Post("clientedit.aspx?t=add&action=save&cid=", ("clientname", "冲突科技有限公司"));
            string clientid = Regex.Match(admin.Get("clientlist.aspx"), @"clientview\.aspx\?cid=(\d+)"">冲突科技有限公司<").Groups[1].Value;
            // byName holds 冲突科技 in its client name, byClient is linked to a client whose full name
            // contains it, and other has it only as the opposing party.
            string byName = Add(admin, "冲突甲案", "冲突科技", "某乙"), byClient = Add(admin, "冲突乙案", "", "某丙", clientid),
                other = Add(admin, "无关案", "无关公司", "冲突科技");

            string found = admin.Get("caseconflictsearch.aspx?action=ctso&ctopposingpartyname=" + Uri.EscapeDataString("冲突科技"));
            // The search matches the term in the client name or the linked client's name, but not
            // in the opposing party; exactly two cases match.
            Assert.True(Lists(found, byName) && Lists(found, byClient) && !Lists(found, other));
            Assert.Contains("冲突科技有限公司", found);
            Assert.Equal("2", Count(found));
            found = admin.Get("caseconflictsearch.aspx?action=ctso&ctopposingpartyname=" + Uri.EscapeDataString("冲突科技&合伙"));
            // The pager link repeats the term escaped with lowercase percent codes, with its &
            // encoded so it cannot split the query.
            Assert.Contains("ctopposingpartyname=" + Uri.EscapeDataString("冲突科技&合伙").ToLowerInvariant() + "&amp;action=ctso", found);
        }

        [Fact]
        public void BothHomePagesShowTheAppealDeadlineTenDaysAfterTheVerdictAndEncodeTheBrief()
        {
            Browser admin = site.Admin();
            // A verdict six days ago gives a deadline ten days after it, which is four days from
            // now.
            DateTime verdict = DateTime.Now.AddDays(-6);
            admin.SaveCase("xs", "add", "-1", 3, Browser.DateFields("datexuanpan", verdict).Concat(new[] {
                ("brief", "宣判\"案件"), ("stateid", "0"), ("stagedesc", "一审"), ("colawyerid", "-1"), ("clientid", "-1") }).ToArray());
            string deadline = "上诉截止日期将于'" + verdict.AddDays(10).ToString("yyyy-MM-dd") + "'到期";
            foreach (string page in new[] { admin.Get("index.aspx"), admin.Get("welcome.aspx") })
            {
                Assert.Contains(deadline, page);
                // The brief's quote is HTML-encoded inside the page's quote marks.
                Assert.Contains("‘宣判&quot;案件’", page);
            }
        }

        [Fact]
        public void TheWelcomePageListsTheUsersOwnDueReminderBehindTwentyOthersAndEncodesItsBrief()
        {
            Browser lawyer = site.Lawyer(), admin = site.Admin();
            var due = Browser.DateFields("datejuzheng", DateTime.Now.AddDays(2));
            lawyer.SaveCase("ms", "add", "-1", 0, due.Concat(new[] { ("brief", "本人\"举证\"案"), ("stateid", "0"), ("colawyerid", "-1"), ("clientid", "-1") }).ToArray());
            // Twenty reminders from the admin fall due the same day as the lawyer's own, which
            // must still show on the lawyer's welcome page.
            for (int i = 0; i < 20; i++)
                admin.SaveCase("ms", "add", "-1", 0, due.Concat(new[] { ("brief", "他人举证" + i), ("stateid", "0"), ("colawyerid", "-1"), ("clientid", "-1") }).ToArray());
            Assert.Contains("‘本人&quot;举证&quot;案’案件的举证时间将于", lawyer.Get("welcome.aspx"));
        }
    }
}
