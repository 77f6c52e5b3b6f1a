/*
 * Tests the lawyer account pages, password changes, the contact list, the settings page and the
 * access levels, against the single lawyer account that the unlicensed site allows. EditLawyer
 * posts that account's whole edit form with some fields overridden. The tests that change the
 * account restore it in a finally block or in a closing step, because the Site fixture, and with
 * it the account, is shared by every test in the class.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class LawyerTests : IClassFixture<Site>
    {
        readonly Site site;

        public LawyerTests(Site site) { this.site = site; }

        // Saves the one lawyer through lawyeredit.aspx as its form posts it: its current values, some changed.
        string EditLawyer(Browser admin, params (string name, string value)[] changed)
        {
            // site.Lawyer() runs before the list is read; the lid is then taken from the first
            // lawyeredit link, whose & is HTML-encoded as &amp;.
            site.Lawyer();
            string lid = Regex.Match(admin.Get("lawyerlist.aspx"), @"lawyeredit\.aspx\?t=edit&amp;lid=(\d+)").Groups[1].Value;
            // A default is dropped when changed has a field of the same name, and changed is
            // appended. For example, ("leavepost", "true") replaces ("leavepost", "false"). An
            // empty userpassword is posted when none is given, and the tests rely on it leaving
            // the password as it was.
            var fields = new[] { ("username", Site.LawyerName), ("userpassword", ""), ("userlevel", "3"), ("leavepost", "false"), ("mobile", "13800000001") }
                .Where(f => !changed.Any(c => c.name == f.Item1)).Concat(changed).ToArray();
            admin.Post("lawyeredit.aspx?t=edit&action=save&lid=" + lid, fields);
            return lid;
        }

        [Fact]
        public void AdministratorAddsTheOneLawyerWhoLogsInAndReachesWelcome()
        {
            Browser lawyer = site.Lawyer();
            Assert.Equal("/welcome.aspx", lawyer.LastPath);
            Assert.Contains("当前用户：lawyer1", lawyer.Get("welcome.aspx"));
            string list = site.Admin().Get("lawyerlist.aspx");
            Assert.Contains(">lawyer1</a>", list);
            Assert.Contains("共有 1 个律师", list);
        }

        [Fact]
        public void TheUnlicensedEditionRefusesASecondAccount()
        {
            site.Lawyer();
            Browser admin = site.Admin();
            // The refusal comes both when the add page is opened and when the add form is saved,
            // and the list still counts one lawyer.
            Assert.Contains("未授权版最多只可拥有一个账号", Browser.Alert(admin.Get("lawyeredit.aspx?t=add")));
            string html = admin.Post("lawyeredit.aspx?t=add&action=save", ("username", "lawyer2"), ("userpassword", "lawyer234"), ("userlevel", "3"), ("leavepost", "false"));
            Assert.Contains("未授权版最多只可拥有一个账号", Browser.Alert(html));
            string list = admin.Get("lawyerlist.aspx");
            Assert.DoesNotContain(">lawyer2</a>", list);
            Assert.Contains("共有 1 个律师", list);
        }

        [Fact]
        public void AdministratorEditsTheLawyerAndFindsItByItsChineseName()
        {
            Browser admin = site.Admin();
            try
            {
                // The name, email and start time changed here are put back by the EditLawyer call
                // in finally, even when an assert fails.
                string lid = EditLawyer(admin, ("username", "张律师"), ("email", "zhang@example.cn"), ("starttime", "2026-03-02"));
                string view = admin.Get("lawyerview.aspx?lid=" + lid);
                Assert.Contains("zhang@example.cn", view);
                Assert.Contains("2026-03-02", view);
                string found = admin.Post("lawyerlist.aspx?t=search", ("searchkw", "张"));
                Assert.Contains(">张律师</a>", found);
                // The search result also shows the uppercase romanized form of the name.
                Assert.Contains("ZHANGLVSHI", found);
                // A search term that is not in the name finds no lawyer.
                Assert.Contains("共有 0 个律师", admin.Post("lawyerlist.aspx?t=search", ("searchkw", "李")));
            }
            finally
            {
                EditLawyer(admin);
            }
        }

        [Fact]
        public void ALawyerWhoHasLeftCannotLogIn()
        {
            Browser admin = site.Admin();
            try
            {
                EditLawyer(admin, ("leavepost", "true"));
                string html = site.Anonymous().Post("login.aspx?action=login", ("username", Site.LawyerName), ("userpassword", Site.LawyerPassword), ("PublicLoginKey", Site.LoginKey));
                Assert.StartsWith("此用户已离职", Browser.Alert(html));
            }
            finally
            {
                EditLawyer(admin);
            }
            // After the restore in finally, the lawyer logs in normally again.
            Assert.Equal("/welcome.aspx", site.Lawyer().LastPath);
        }

        [Fact]
        public void ChangingThePasswordNeedsTheCurrentOneAndTwoEqualNewOnes()
        {
            Browser lawyer = site.Lawyer();
            Assert.StartsWith("当前密码错误", Browser.Alert(lawyer.Post("modifypwd.aspx?action=modpwd", ("currentpwd", "wrong"), ("newpwd", "new123"), ("renewpwd", "new123"))));
            Assert.StartsWith("两次输入的新密码不同", Browser.Alert(lawyer.Post("modifypwd.aspx?action=modpwd", ("currentpwd", Site.LawyerPassword), ("newpwd", "new123"), ("renewpwd", "new456"))));
            // The password is changed and then changed back through a new login, so the other
            // tests keep the known password.
            Assert.StartsWith("密码修改成功", Browser.Alert(lawyer.Post("modifypwd.aspx?action=modpwd", ("currentpwd", Site.LawyerPassword), ("newpwd", "new123"), ("renewpwd", "new123"))));
            Browser again = site.Login(Site.LawyerName, "new123");
            Assert.Equal("/welcome.aspx", again.LastPath);
            Assert.StartsWith("密码修改成功", Browser.Alert(again.Post("modifypwd.aspx?action=modpwd", ("currentpwd", "new123"), ("newpwd", Site.LawyerPassword), ("renewpwd", Site.LawyerPassword))));
        }

        [Fact]
        public void AdministratorResetsThePasswordTo888888()
        {
            Browser admin = site.Admin();
            string lid = EditLawyer(admin);
            // The reset leaves 888888 as the only password that logs in; the old one now ends on
            // the login page.
            admin.Get("lawyerlist.aspx?t=resetpwd&lid=" + lid);
            Assert.Equal("/welcome.aspx", site.Login(Site.LawyerName, "888888").LastPath);
            Assert.Equal("/login.aspx", site.Login(Site.LawyerName, Site.LawyerPassword).LastPath);
            // Setting the password explicitly restores the known one for the later tests.
            EditLawyer(admin, ("userpassword", Site.LawyerPassword));
            Assert.Equal("/welcome.aspx", site.Lawyer().LastPath);
        }

        [Fact]
        public void AnAccountOlderThanADayIsNotDeleted()
        {
            Browser admin = site.Admin();
            // lid 1 is the administrator's own account. It is older than a day, so deletion is
            // refused and the administrator still logs in.
            Assert.StartsWith("账号创建时间已超过一天", Browser.Alert(admin.Get("lawyerlist.aspx?t=del&lid=1")));
            Assert.Equal("/index.aspx", site.Admin().LastPath);
        }

        [Fact]
        public void TheLawyerFillsTheContactEntryAndTheListShowsIt()
        {
            Browser lawyer = site.Lawyer();
            // The contact form is prefilled with the mobile stored on the lawyer's account.
            Assert.Contains("value=\"13800000001\"", lawyer.Get("employeecontactedit.aspx"));
            string html = lawyer.Post("employeecontactedit.aspx?action=save", ("sex", "女"), ("department", "诉讼部"), ("position", "律师"), ("mobilephone", "13800000001"), ("wxnumber", "wx1"));
            Assert.StartsWith("通讯录信息更新成功", Browser.Alert(html));
            // A second save with another department updates the one entry. The list still counts
            // one entry and shows the new department.
            lawyer.Post("employeecontactedit.aspx?action=save", ("sex", "女"), ("department", "非诉部"), ("mobilephone", "13800000001"));
            string list = site.Admin().Get("employeecontactlist.aspx");
            Assert.Contains("<td>lawyer1</td>", list);
            Assert.Contains("<td>非诉部</td>", list);
            Assert.Contains("共有 1 条通讯录信息", list);
        }

        [Fact]
        public void ASettingSavedOnConfigShowsOnTheNextLoad()
        {
            Browser admin = site.Admin();
            // publickey is posted with the login key the fixture uses, so later logins still pass.
            // SealCate is a "|"-separated list of seal categories.
            string html = admin.Post("config.aspx?action=save", ("publickey", Site.LoginKey), ("SysTitle", "测试律师事务所"), ("StartSelectYear", "2020"), ("EndSelectYear", "2030"), ("SealCate", "律师函|其他"));
            Assert.StartsWith("系统参数设置保存成功", Browser.Alert(html));
            html = admin.Get("config.aspx");
            Assert.Contains("name=\"SysTitle\" value=\"测试律师事务所\"", html);
            Assert.Contains("name=\"SealCate\" value=\"律师函|其他\"", html);
        }

        [Fact]
        public void ALawyerBelowTheRequiredLevelIsSentToLogin()
        {
            Browser lawyer = site.Lawyer();
            // Both pages redirect a lawyer of level 3 to the login page.
            lawyer.Get("config.aspx");
            Assert.Equal("/login.aspx", lawyer.LastPath);
            lawyer.Get("lawyerlist.aspx");
            Assert.Equal("/login.aspx", lawyer.LastPath);
        }
    }
}
