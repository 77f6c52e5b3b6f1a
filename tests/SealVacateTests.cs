/*
 * Tests seal requests and leave requests, each made by the lawyer or the administrator. The flows
 * cover listing, viewing, editing, approval, refusal and deletion, plus the upload and removal of
 * seal files through upload_ajax.ashx. AddSeal and AddLeave create a request and return its id,
 * taken from links in the returned HTML. The other tests pass that id to the list, view, edit and
 * approval pages. Browser sessions come from the shared Site fixture, and the tests assert page
 * text, alert text, redirect paths and whether files exist on disk.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class SealVacateTests : IClassFixture<Site>
    {
        readonly Site site;

        public SealVacateTests(Site site) { this.site = site; }

        /// <summary>
        /// Returns an empty string when the pattern does not match.
        /// </summary>
        static string Id(string html, string pattern) => Regex.Match(html, pattern).Groups[1].Value;

        string AddSeal(Browser lawyer, string title, string sealcate = "律师函")
        {
            string html = lawyer.Post("sealedit.aspx?t=add&action=save", ("title", title), ("sealcate", sealcate), ("remark", "备注"));
            Assert.StartsWith("新增印章申请成功", Browser.Alert(html));
            // The save response carries a link to the seal's document page, and the new seal's id
            // is read from it.
            return Id(html, @"sealdoc\.aspx\?sid=(\d+)");
        }

        string AddLeave(Browser lawyer)
        {
            lawyer.Post("vacateedit.aspx?t=add&action=save", ("vcate", "年假"), ("startdate", "2026-12-20"), ("startapm", "am"),
                ("enddate", "2026-12-21"), ("endapm", "pm"), ("daynums", "2"), ("reason", "休息"));
            // Returns the id of the first vacateview link in the lawyer's list.
            return Id(lawyer.Get("vacatelist.aspx"), @"vacateview\.aspx\?vid=(\d+)");
        }

        [Fact]
        public void ASealRequestIsPendingThenApprovedByTheAdministrator()
        {
            Browser lawyer = site.Lawyer();
            string sid = AddSeal(lawyer, "律师函用章");
            // c=dsp lists requests waiting for approval; c=ysp, used below, lists approved ones.
            string html = lawyer.Get("seallist.aspx?c=dsp");
            Assert.Contains("律师函用章", html);
            Assert.Contains("未审批", lawyer.Get("sealview.aspx?sid=" + sid));

            Browser admin = site.Admin();
            Assert.Contains("律师函用章", admin.Get("sealyesno.aspx?t=yes&sid=" + sid));
            admin.Post("sealyesno.aspx?t=yes&action=save&sid=" + sid, ("approvecomment", "同意盖章"));
            // After approval the administrator is sent back to the seal list.
            Assert.Equal("/seallist.aspx", admin.LastPath);
            html = lawyer.Get("sealview.aspx?sid=" + sid);
            Assert.Contains("已审批", html);
            Assert.Contains("同意盖章", html);
            Assert.Contains("sealview.aspx?sid=" + sid + "\"", lawyer.Get("seallist.aspx?c=ysp"));
        }

        [Fact]
        public void ARefusedSealRequestShowsNotPassed()
        {
            string sid = AddSeal(site.Lawyer(), "行政用章申请");
            site.Admin().Post("sealyesno.aspx?t=no&action=save&sid=" + sid, ("approvecomment", "材料不全"));
            string html = site.Lawyer().Get("sealview.aspx?sid=" + sid);
            Assert.Contains("未通过", html);
            Assert.Contains("材料不全", html);
        }

        [Fact]
        public void ASealFileIsUploadedListedAndDeleted()
        {
            Browser lawyer = site.Lawyer();
            string sid = AddSeal(lawyer, "用印文件");
            byte[] bytes = Encoding.UTF8.GetBytes("合同正文");
            string json = lawyer.PostFile("upload_ajax.ashx?action=upsealfile&sid=" + sid, "sealfiles", "contract.txt", bytes);
            Assert.Contains("\"status\": 1", json);
            // The upload answers JSON with the stored path. Fetching that path returns the same
            // bytes that were sent.
            string path = Id(json, "\"path\": \"([^\"]+)\"");
            Assert.Equal(bytes, lawyer.GetBytes(path.TrimStart('/')));
            Assert.Contains("contract.txt", lawyer.Get("sealview.aspx?sid=" + sid));

            string doc = lawyer.Get("sealdoc.aspx?sid=" + sid);
            Assert.Contains("caption: \"contract.txt\"", doc);
            // The delete URL is read from the script on the document page and requested as a plain
            // GET.
            string del = Id(doc, "url: \"(upload_ajax\\.ashx\\?action=delsealfile&fid=\\d+)\"");
            Assert.Contains("删除文件成功", lawyer.Get(del));
            Assert.DoesNotContain("contract.txt", lawyer.Get("sealdoc.aspx?sid=" + sid));
            // The stored file is removed from disk as well as from the page.
            Assert.False(File.Exists(Path.Combine(site.Root, path.TrimStart('/'))));
        }

        [Fact]
        public void TheAdministratorDeletesASealWithItsFiles()
        {
            Browser lawyer = site.Lawyer();
            string sid = AddSeal(lawyer, "作废印章");
            string json = lawyer.PostFile("upload_ajax.ashx?action=upsealfile&sid=" + sid, "sealfiles", "old.txt", new byte[] { 1 });
            string file = Path.Combine(site.Root, Id(json, "\"path\": \"/([^\"]+)\""));
            Assert.True(File.Exists(file));
            // Deleting the seal also removes its uploaded file from disk.
            Assert.StartsWith("已删除印章", Browser.Alert(site.Admin().Get("seallist.aspx?t=del&sid=" + sid)));
            Assert.False(File.Exists(file));
            Assert.DoesNotContain("sealview.aspx?sid=" + sid + "\"", lawyer.Get("seallist.aspx"));
        }

        [Fact]
        public void PageTwoOfTheFilteredSealUsageListKeepsTheLawyerAndTypeFilter()
        {
            Browser lawyer = site.Lawyer(), admin = site.Admin();
            string lid = Id(admin.Get("lawyerlist.aspx"), @"lawyeredit\.aspx\?t=edit&amp;lid=(\d+)");
            AddSeal(admin, "他人律师函");
            AddSeal(lawyer, "本人行政用章", "行政用章");
            // The 21 seals of the lawyer, in the filtered category, make the list run to a second
            // page.
            for (int i = 0; i < 21; i++) AddSeal(lawyer, "分页律师函" + i);

            string page1 = admin.Post("seallist.aspx?c=sygl", ("lawyerid", lid), ("cate", "律师函"));
            string next = Id(page1, @"<a href='(\?p=2[^']*)'>2</a>");
            // The page-2 link keeps c, lawyerid and cate, with the category percent-encoded as
            // UTF-8 in lowercase hex.
            Assert.Equal("?p=2&c=sygl&lawyerid=" + lid + "&cate=%e5%be%8b%e5%b8%88%e5%87%bd", next);
            var titles = Regex.Matches(admin.Get("seallist.aspx" + next), @"sealview\.aspx\?sid=\d+"">([^<]+)</a>");
            Assert.NotEmpty(titles);
            // Page 2 must not show the administrator's seal or the lawyer's seal of the other
            // category, so the filter held across paging.
            Assert.All(titles, m => Assert.DoesNotContain(m.Groups[1].Value, new[] { "他人律师函", "本人行政用章" }));
        }

        [Fact]
        public void ALawyerEditsALeaveRequest()
        {
            Browser lawyer = site.Lawyer();
            string vid = AddLeave(lawyer);
            Assert.Contains("value=\"2026-12-20\"", lawyer.Get("vacateedit.aspx?t=edit&vid=" + vid));
            string html = lawyer.Post("vacateedit.aspx?t=edit&action=save&vid=" + vid, ("vcate", "病假"), ("startdate", "2026-12-22"),
                ("startapm", "pm"), ("enddate", "2026-12-23"), ("endapm", "am"), ("daynums", "1"), ("reason", "看病"));
            Assert.StartsWith("编辑请假申请成功", Browser.Alert(html));
            html = lawyer.Get("vacateview.aspx?vid=" + vid);
            Assert.Contains("病假", html);
            // The "pm" half-day is shown as afternoon, and "am" as morning in the next test.
            Assert.Contains("2026-12-22 下午", html);
        }

        [Fact]
        public void ALeaveRequestIsApprovedAndAnotherRefused()
        {
            Browser lawyer = site.Lawyer();
            string vid = AddLeave(lawyer);
            Assert.Contains("未审批", lawyer.Get("vacateview.aspx?vid=" + vid));
            Browser admin = site.Admin();
            admin.Post("vacateyesno.aspx?t=yes&action=save&vid=" + vid, ("approvecomment", "准假"));
            Assert.Equal("/vacatelist.aspx", admin.LastPath);
            string html = lawyer.Get("vacateview.aspx?vid=" + vid);
            Assert.Contains("已审批", html);
            Assert.Contains("2026-12-20 上午", html);

            vid = AddLeave(lawyer);
            admin.Post("vacateyesno.aspx?t=no&action=save&vid=" + vid, ("approvecomment", "人手不足"));
            Assert.Contains("未通过", lawyer.Get("vacateview.aspx?vid=" + vid));
        }

        [Fact]
        public void ALawyerChangesOnlyHisOwnPendingLeaveAndSeesOnlyHisOwnSealUsage()
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            var edit = new[] { ("vcate", "病假"), ("startdate", "2026-12-22"), ("startapm", "pm"), ("enddate", "2026-12-23"),
                ("endapm", "am"), ("daynums", "1"), ("reason", "看病") };
            string others = AddLeave(admin);
            // The administrator's leave refuses the lawyer's edit and delete and keeps its
            // original start.
            Assert.StartsWith("没有权限修改此请假申请", Browser.Alert(lawyer.Post("vacateedit.aspx?t=edit&action=save&vid=" + others, edit)));
            Assert.StartsWith("没有权限删除此请假申请", Browser.Alert(lawyer.Get("vacatelist.aspx?t=del&vid=" + others)));
            Assert.Contains("2026-12-20 上午", admin.Get("vacateview.aspx?vid=" + others));

            string approved = AddLeave(lawyer);
            // tgsp approves by a plain GET. Afterwards the owner's edit is refused and the request
            // keeps its original start.
            admin.Get("vacatelist.aspx?t=tgsp&vid=" + approved);
            Assert.StartsWith("此请假申请已被审批通过", Browser.Alert(lawyer.Post("vacateedit.aspx?t=edit&action=save&vid=" + approved, edit)));
            Assert.Contains("2026-12-20 上午", lawyer.Get("vacateview.aspx?vid=" + approved));

            AddSeal(admin, "所里用印");
            AddSeal(lawyer, "本人用印");
            // The seal usage list of a lawyer shows only his own seals.
            string usage = lawyer.Get("seallist.aspx?c=sygl");
            Assert.Contains("本人用印", usage);
            Assert.DoesNotContain("所里用印", usage);
        }

        [Fact]
        public void ASealFileOfAScriptTypeIsRefusedABackslashNameIsKeptAndOnlyTheApplicantDeletesIt()
        {
            Browser admin = site.Admin();
            string sid = AddSeal(admin, "所里用印文件");
            string upload = "upload_ajax.ashx?action=upsealfile&sid=" + sid;
            // A file with a script-type extension is refused and never shows on the document page.
            Assert.Contains("不允许上传此类型的文件", admin.PostFile(upload, "sealfiles", "stamp.asmx", new byte[] { 1 }));
            // The backslash stays in the stored name. In the page's script it appears escaped as a
            // double backslash.
            string json = admin.PostFile(upload, "sealfiles", "stamp\\2026.txt", new byte[] { 1 });
            Assert.Equal("stamp\\2026.txt", System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("name").GetString());

            string doc = admin.Get("sealdoc.aspx?sid=" + sid);
            Assert.Contains("caption: \"stamp\\\\2026.txt\"", doc);
            Assert.DoesNotContain("stamp.asmx", doc);
            string del = Id(doc, "url: \"(upload_ajax\\.ashx\\?action=delsealfile&fid=\\d+)\"");
            // Only the applicant may delete a file; the lawyer's request is refused and the file
            // stays listed.
            Assert.Contains("没有权限删除此文件", site.Lawyer().Get(del));
            Assert.Contains("2026.txt", admin.Get("sealdoc.aspx?sid=" + sid));
        }

        [Fact]
        public void ALawyerBelowPartnerCannotApproveOrDeleteSeals()
        {
            Browser lawyer = site.Lawyer();
            string sid = AddSeal(lawyer, "待审印章");
            string vid = AddLeave(lawyer);
            // The approval pages send a lawyer to the login page.
            lawyer.Get("sealyesno.aspx?t=yes&sid=" + sid);
            Assert.Equal("/login.aspx", lawyer.LastPath);
            lawyer.Get("vacateyesno.aspx?t=yes&vid=" + vid);
            Assert.Equal("/login.aspx", lawyer.LastPath);
            // The approval post and both tgsp requests of the lawyer change nothing: both requests
            // still show as pending.
            lawyer.Post("sealyesno.aspx?t=yes&action=save&sid=" + sid);
            lawyer.Get("seallist.aspx?t=tgsp&sid=" + sid);
            lawyer.Get("vacatelist.aspx?t=tgsp&vid=" + vid);
            Assert.Contains("未审批", lawyer.Get("sealview.aspx?sid=" + sid));
            Assert.Contains("未审批", lawyer.Get("vacateview.aspx?vid=" + vid));
            Assert.StartsWith("您没有权限删除印章", Browser.Alert(lawyer.Get("seallist.aspx?t=del&sid=" + sid)));
            Assert.Contains("待审印章", lawyer.Get("sealview.aspx?sid=" + sid));
        }

        [Fact]
        public void AnApprovedLeaveIsKeptAndAPendingOneDeleted()
        {
            Browser lawyer = site.Lawyer();
            string kept = AddLeave(lawyer);
            site.Admin().Get("vacatelist.aspx?t=tgsp&vid=" + kept);
            // An approved leave refuses deletion and stays listed, while the pending one is
            // deleted and leaves the list.
            Assert.StartsWith("此请假申请已被审批通过", Browser.Alert(lawyer.Get("vacatelist.aspx?t=del&vid=" + kept)));
            string gone = AddLeave(lawyer);
            Assert.StartsWith("已成功删除请假申请", Browser.Alert(lawyer.Get("vacatelist.aspx?t=del&vid=" + gone)));
            string list = lawyer.Get("vacatelist.aspx");
            Assert.Contains("vid=" + kept + "\"", list);
            Assert.DoesNotContain("vid=" + gone + "\"", list);
        }

        [Fact]
        public void ALawyerEditsHisPendingSealRequestButNotAnApprovedOne()
        {
            Browser lawyer = site.Lawyer();
            string sid = AddSeal(lawyer, "原用章标题");
            Assert.Contains("value=\"原用章标题\"", lawyer.Get("sealedit.aspx?t=edit&sid=" + sid));
            string html = lawyer.Post("sealedit.aspx?t=edit&action=save&sid=" + sid, ("title", "改用章标题"), ("sealcate", "行政用章"), ("remark", "改备注"));
            Assert.StartsWith("编辑印章申请成功", Browser.Alert(html));
            html = lawyer.Get("sealview.aspx?sid=" + sid);
            Assert.Contains("改用章标题", html);
            Assert.Contains("改备注", html);

            // Once the seal request is approved, the owner's edit is refused and the title keeps
            // its earlier value.
            site.Admin().Get("seallist.aspx?t=tgsp&sid=" + sid);
            html = lawyer.Post("sealedit.aspx?t=edit&action=save&sid=" + sid, ("title", "审批后改"), ("sealcate", "行政用章"), ("remark", ""));
            Assert.StartsWith("只能修改本人未审批的印章申请", Browser.Alert(html));
            Assert.Contains("改用章标题", lawyer.Get("sealview.aspx?sid=" + sid));
        }
    }
}
