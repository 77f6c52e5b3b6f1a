/*
 * Checks the login page and the session: the administrator reaching the home page with its links,
 * a refusal for a wrong password or a wrong public key, the redirect to login for an anonymous
 * request, and the end of the session after logout.
 */
using Xunit;

namespace LawOA.Tests
{
    public class FoundationTests : IClassFixture<Site>
    {
        readonly Site site;

        public FoundationTests(Site site) { this.site = site; }

        [Fact]
        public void AdministratorLogsInAndSeesTheHomePageFigures()
        {
            Browser admin = site.Admin();
            string html = admin.Get("index.aspx");
            // LastPath is where the request ended after any redirect, so it shows that the login
            // held.
            Assert.Equal("/index.aspx", admin.LastPath);
            // The home page of a site with no cases shows a case count of zero.
            Assert.Contains("全部案件：0", html);
            Assert.Contains("href=\"casecatsel.aspx\"", html);
            Assert.Contains("href=\"config.aspx\"", html);
        }

        [Fact]
        public void LoginIsRefusedForAWrongPasswordOrPublicKey()
        {
            // Each of the two posts gets one field wrong and the other right, so each alert names
            // only the field that was wrong.
            string html = site.Anonymous().Post("login.aspx?action=login", ("username", Site.AdminName), ("userpassword", "wrong"), ("PublicLoginKey", Site.LoginKey));
            Assert.StartsWith("密码不正确", Browser.Alert(html));
            html = site.Anonymous().Post("login.aspx?action=login", ("username", Site.AdminName), ("userpassword", Site.AdminPassword), ("PublicLoginKey", "wrong"));
            Assert.StartsWith("公共密钥错误", Browser.Alert(html));
        }

        [Fact]
        public void APageOpenedWithoutLoginSendsToLogin()
        {
            Browser anonymous = site.Anonymous();
            anonymous.Get("index.aspx");
            Assert.Equal("/login.aspx", anonymous.LastPath);
        }

        [Fact]
        public void LogoutEndsTheLogin()
        {
            Browser admin = site.Admin();
            // After logout, the same session's next request ends on the login page.
            admin.Get("logout.aspx");
            admin.Get("index.aspx");
            Assert.Equal("/login.aspx", admin.LastPath);
        }
    }
}
