/*
 * Covers client records and announcements, and the login and rights checks on their list pages.
 * AddClient posts the add form and returns its alert text. Cid finds a client's id from its link
 * in the list by exact name, which lets tests view, edit and delete the client they added.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class ClientTests : IClassFixture<Site>
    {
        readonly Site site;

        public ClientTests(Site site) { this.site = site; }

        static string AddClient(Browser b, string name, string linkman = "") =>
            Browser.Alert(b.Post("clientedit.aspx?t=add&action=save&cid=", ("clientname", name), ("clientlinkman", linkman), ("tel", "0571-1234")));

        /// <summary>
        /// The name goes into the pattern unescaped; the result is an empty string when the client
        /// is not listed.
        /// </summary>
        static string Cid(string list, string name) => Regex.Match(list, @"clientview\.aspx\?cid=(\d+)"">" + name + "<").Groups[1].Value;

        [Fact]
        public void AClientIsListedFoundViewedEditedAndDeleted()
        {
            Browser admin = site.Admin();
            Assert.StartsWith("新增客户成功", AddClient(admin, "东方贸易公司", "王经理"));
            AddClient(admin, "西湖建设公司");
            string list = admin.Get("clientlist.aspx");
            string east = Cid(list, "东方贸易公司"), west = Cid(list, "西湖建设公司");
            Assert.NotEqual("", east);
            Assert.NotEqual("", west);

            string found = admin.Post("clientlist.aspx?t=search", ("searchkw", "东方"));
            Assert.Contains("东方贸易公司", found);
            Assert.DoesNotContain("西湖建设公司", found);

            string view = admin.Get("clientview.aspx?cid=" + east);
            Assert.Contains("王经理", view);
            Assert.Contains("0571-1234", view);

            Assert.Contains("value=\"王经理\"", admin.Get("clientedit.aspx?t=edit&cid=" + east));
            string saved = admin.Post("clientedit.aspx?t=edit&action=save&cid=" + east, ("clientname", "东方贸易集团"), ("clientlinkman", "李经理"));
            Assert.StartsWith("修改客户成功", Browser.Alert(saved));
            Assert.Contains("李经理", admin.Get("clientview.aspx?cid=" + east));

            // Deleting redirects to the client list, which no longer holds the deleted client.
            list = admin.Get("clientlist.aspx?t=del&cid=" + west);
            Assert.Equal("/clientlist.aspx", admin.LastPath);
            Assert.Contains("东方贸易集团", list);
            Assert.DoesNotContain("西湖建设公司", list);
        }

        [Fact]
        public void TheSecondPageOfASearchKeepsTheKeyword()
        {
            Browser admin = site.Admin();
            // 21 clients match the keyword, and one more does not.
            for (int i = 0; i < 21; i++) AddClient(admin, "南山律所客户" + i);
            AddClient(admin, "北京其他客户");
            string first = admin.Post("clientlist.aspx?t=search", ("searchkw", "南山"));
            Assert.Contains("共有 21 个客户", first);
            // The pager link is a relative query starting with ?p=2, HTML-encoded in the page,
            // hence the replace.
            string next = Regex.Match(first, @"<a href='(\?p=2[^']*)'").Groups[1].Value;
            string second = admin.Get("clientlist.aspx" + next.Replace("&amp;", "&"));
            Assert.Contains("共有 21 个客户", second);
            // The second page keeps the keyword, so the total stays 21 and the non-matching client
            // never appears.
            Assert.DoesNotContain("北京其他客户", second);
        }

        [Fact]
        public void AnAnnouncementIsListedInTopnumOrderViewedEditedAndDeleted()
        {
            Browser admin = site.Admin();
            Assert.Contains("href=\"announcementedit.aspx?t=add\"", admin.Get("announcementlist.aspx"));
            string added = admin.Post("announcementedit.aspx?t=add&action=save&aid=", ("title", "年会通知"), ("topnum", "5"), ("editorcontent", "<p>周五开年会</p>"));
            Assert.StartsWith("发布通知公告成功", Browser.Alert(added));
            admin.Post("announcementedit.aspx?t=add&action=save&aid=", ("title", "放假安排"), ("topnum", "1"), ("editorcontent", "元旦放假"));

            string list = admin.Get("announcementlist.aspx");
            // Maps each listed title to its announcement id.
            var aids = Regex.Matches(list, @"announcementview\.aspx\?aid=(\d+)"">([^<]*)<").ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value);
            // Announcements are listed by ascending topnum, so 1 comes before 5, and an edit to 0
            // moves the first one to the top.
            Assert.True(list.IndexOf("放假安排") < list.IndexOf("年会通知"));
            Assert.Contains("<p>周五开年会</p>", admin.Get("announcementview.aspx?aid=" + aids["年会通知"]));

            // The editor's textarea holds the saved HTML encoded.
            Assert.Contains("&lt;p&gt;周五开年会&lt;/p&gt;</textarea>", admin.Get("announcementedit.aspx?t=edit&aid=" + aids["年会通知"]));
            admin.Post("announcementedit.aspx?t=edit&action=save&aid=" + aids["年会通知"], ("title", "年会通知（改期）"), ("topnum", "0"), ("editorcontent", "<p>改到周六</p>"));
            list = admin.Get("announcementlist.aspx");
            Assert.True(list.IndexOf("年会通知（改期）") < list.IndexOf("放假安排"));
            Assert.Contains("<p>改到周六</p>", admin.Get("announcementview.aspx?aid=" + aids["年会通知"]));

            string deleted = admin.Get("announcementlist.aspx?t=del&aid=" + aids["放假安排"]);
            Assert.StartsWith("已成功删除通知公告", Browser.Alert(deleted));
            Assert.DoesNotContain("放假安排", admin.Get("announcementlist.aspx"));
        }

        [Fact]
        public void ListPagesSendToLoginWithoutLoginAndALawyerCannotPublish()
        {
            Browser anonymous = site.Anonymous();
            foreach (string page in new[] { "clientlist.aspx", "announcementlist.aspx" })
            {
                anonymous.Get(page);
                Assert.Equal("/login.aspx", anonymous.LastPath);
            }
            Browser lawyer = site.Lawyer();
            string list = lawyer.Get("announcementlist.aspx");
            // A lawyer can open the announcement list, but it shows no add or edit links.
            Assert.Equal("/announcementlist.aspx", lawyer.LastPath);
            Assert.DoesNotContain("announcementedit.aspx", list);
        }
    }
}
