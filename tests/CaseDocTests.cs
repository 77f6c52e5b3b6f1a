/*
 * Exercises a case's document page (casedoc.aspx) end to end: fillable contract templates,
 * uploaded case files, and who may see or change them. Each test gets a logged-in browser from the
 * shared Site fixture and adds a case with AddCase. It then drives the pages as a browser would,
 * scraping sections, links and inputs with regexes. Section cuts the page down to one h2 block so
 * that Link searches only that block's anchors. Form rebuilds the post a browser would send from a
 * template page, so a template can be filled, saved and reopened, and the asserts check what the
 * server prefills, keeps and refuses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class CaseDocTests : IClassFixture<Site>
    {
        /// <summary>
        /// xUnit builds one Site for all tests in this class, so cases added by one test stay
        /// visible to the others; tests therefore look up the ids they created rather than totals.
        /// </summary>
        readonly Site site;

        public CaseDocTests(Site site) { this.site = site; }

        /// <summary>Adds a case through caseedit_CODE.aspx; returns the id of the casedoc.aspx it sends to.</summary>
        static string AddCase(Browser b, string code, int catid, params (string, string)[] fields) =>
            b.SaveCase(code, "add", "-1", catid, fields.Concat(new[] { ("stateid", "0"), ("colawyerid", "-1") }).ToArray()).cid;

        /// <summary>
        /// Captures lazily from the titled h2 to the next h2 or &lt;/body&gt;, giving one section's
        /// body. The title goes into the pattern unescaped. A missing section yields an empty
        /// string, because a failed Match has empty groups.
        /// </summary>
        static string Section(string html, string title) =>
            Regex.Match(html, "<h2>" + title + "</h2>(.*?)(<h2>|</body>)", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// Returns the href of the first anchor whose whole text equals text, decoded so that
        /// &amp;amp; in its query becomes &amp;. Returns an empty string when no anchor matches,
        /// which the asserts use to show a template has left a section.
        /// </summary>
        static string Link(string html, string text) =>
            WebUtility.HtmlDecode(Regex.Match(html, "<a href=\"([^\"]+)\">" + Regex.Escape(text) + "</a>").Groups[1].Value);

        /// <summary>The form's action, resolved against the page at path, and its inputs as a browser posts them.</summary>
        static (string action, (string, string)[] inputs) Form(string path, string html) =>
            (path.Substring(0, path.LastIndexOf('/') + 1) + WebUtility.HtmlDecode(Regex.Match(html, "<form [^>]*action=\"([^\"]+)\"").Groups[1].Value),
             Regex.Matches(html, "<input name=\"([^\"]+)\" value=\"([^\"]*)\"").Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToArray());

        /// <summary>
        /// Reads an input's value attribute still HTML-encoded, and stops at the first raw quote;
        /// callers decode the result when the value may hold entities.
        /// </summary>
        static string Value(string form, string name) => Regex.Match(form, "name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;

        [Fact]
        public void ACivilContractIsFilledFromCaseClientAndLawyerThenSavedAndReopenedFromTheFilledList()
        {
            Browser admin = site.Admin();
            // Creates the client whose fields the template should prefill; its id is then scraped
            // from the client list by its name link, since the save response is not parsed.
            admin.Post("clientedit.aspx?t=add&action=save&cid=", ("clientname", "东方贸易公司"), ("legalrepresentative", "张董"), ("address", "杭州市西湖路1号"), ("tel", "0571-8888"));
            string client = Regex.Match(admin.Get("clientlist.aspx"), @"clientview\.aspx\?cid=(\d+)"">东方贸易公司<").Groups[1].Value;
            string cid = AddCase(admin, "ms", 0, ("brief", "买卖合同纠纷"), ("clientid", client));

            // A new case offers the contract under the to-fill section, and its link carries the
            // case id and a template id.
            string tpl = Link(Section(admin.Get("casedoc.aspx?cid=" + cid), "待填写范文"), "律师见证委托合同");
            Assert.Equal("doctpl/lsjzwt.aspx?cid=" + cid + "&tplid=1", tpl);
            string form = admin.Get(tpl);
            // The party fields come from the client, the brief from the case, and the assigned
            // lawyer is the logged-in admin.
            Assert.Equal(new[] { "东方贸易公司", "张董", "杭州市西湖路1号", "0571-8888", "买卖合同纠纷", "admin" },
                new[] { "甲方", "法定代表人", "甲方地址", "甲方电话", "案由", "指派律师" }.Select(n => Value(form, n)));

            var (action, inputs) = Form(tpl, form);
            // Posts every input back unchanged except 甲方, so reopening can show that a saved value
            // overrides the client's prefilled name.
            string saved = admin.Post(action, inputs.Select(i => i.Item1 == "甲方" ? (i.Item1, "东方贸易集团") : i).ToArray());
            Assert.StartsWith("保存合同范文成功", Browser.Alert(saved));
            // The page script returns the browser to the case's document page, one folder up from
            // doctpl.
            Assert.Contains("window.location='../casedoc.aspx?cid=" + cid + "'", saved);

            string doc = admin.Get("casedoc.aspx?cid=" + cid);
            // Once saved, the template leaves the to-fill section and appears under the filled
            // section with the same link.
            Assert.Equal("", Link(Section(doc, "待填写范文"), "律师见证委托合同"));
            Assert.Equal(tpl, Link(Section(doc, "已填写范文"), "律师见证委托合同"));
            string reopened = admin.Get(tpl);
            Assert.Equal("东方贸易集团", Value(reopened, "甲方"));
            // Untouched fields keep the values they were prefilled with.
            Assert.Equal(("买卖合同纠纷", "杭州市西湖路1号"), (Value(reopened, "案由"), Value(reopened, "甲方地址")));
        }

        [Fact]
        public void AnAdviserContractCarriesItsCasesDocumentNumberOfTheYearAndKeepsItOnceSaved()
        {
            Browser admin = site.Admin();
            // Unlike the first test, this searches the whole document page, not one section.
            string Tpl(string cid, string name) => Link(admin.Get("casedoc.aspx?cid=" + cid), name);
            // Two adviser cases (category 4): the first has a client name and a fee of 50000, the
            // second has no client name and a fee of 10000.
            string first = AddCase(admin, "flgw", 4, ("brief", "常年顾问甲"), ("clientid", "-1"), ("clientname", "西湖区政府"), ("lvshifei", "50000"));
            string second = AddCase(admin, "flgw", 4, ("brief", "常年顾问乙"), ("clientid", "-1"), ("lvshifei", "10000"));

            string tpl = Tpl(first, "常年法律顾问合同（政府）"), form = admin.Get(tpl);
            Assert.Matches("^\\d{4}$", Value(form, "第几号"));
            int no = int.Parse(Value(form, "第几号"));
            // The year field holds the current year modulo 100, i.e. its last two digits.
            Assert.Equal((DateTime.Now.Year % 100).ToString(), Value(form, "发函年"));
            // For a fee of 50000 the written-out fee field is expected to read 伍, while the plain
            // fee field keeps the digits.
            Assert.Equal(new[] { "西湖区政府", "伍", "50000", "admin" }, new[] { "甲方", "顾问费", "顾问费小写", "委派律师" }.Select(n => Value(form, n)));
            // The enterprise template of the same case shows the same number, so the number
            // follows the case rather than the template.
            Assert.Equal(no, int.Parse(Value(admin.Get(Tpl(first, "常年法律顾问合同（企业）")), "第几号")));

            string other = admin.Get(Tpl(second, "常年法律顾问合同（企业）"));
            // The next case draws the next number. The second case's written-out fee is blank
            // while its digits show 10000.
            Assert.Equal(no + 1, int.Parse(Value(other, "第几号")));
            Assert.Equal(("", "10000"), (Value(other, "顾问费"), Value(other, "顾问费小写")));

            var (action, inputs) = Form(tpl, form);
            admin.Post(action, inputs);
            // Saving the form and reloading it keeps the number, so a save does not draw a fresh
            // one.
            Assert.Equal(no, int.Parse(Value(admin.Get(tpl), "第几号")));
        }

        [Fact]
        public void ACaseFileIsUploadedListedDownloadedAndDeleted()
        {
            Browser admin = site.Admin();
            string cid = AddCase(admin, "ms", 0, ("brief", "文档案件"), ("clientid", "-1"));
            string page = Link(admin.Get("casedoc.aspx?cid=" + cid), "上传文档");
            // Form resolves the upload page's action against the page's own folder; the expected
            // action sits at the site root.
            string action = Form(page, admin.Get(page)).action;
            Assert.Equal("upload_ajax.ashx?action=upcasefile&cid=" + cid, action);

            // 3000 bytes in a varying pattern, so the byte-for-byte download comparison catches
            // truncation or reordering.
            byte[] bytes = new byte[3000];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = (byte)(i * 7);
            Assert.Contains("\"status\": 1", admin.PostFile(action, "casefiles", "qisuzhuang.docx", bytes));
            // The page lists files as script objects. For the entry captioned with the uploaded
            // name and size 3000, group 1 is its delete URL and group 2 its download URL.
            Match f = Regex.Match(admin.Get("casedoc.aspx?cid=" + cid), "caption: \"qisuzhuang.docx\", size: 3000, .*?url: \"([^\"]+)\".*?downloadUrl: \"([^\"]+)\"");
            Assert.Equal(bytes, admin.GetBytes(f.Groups[2].Value));

            Assert.Contains("删除文件成功", admin.Get(f.Groups[1].Value));
            Assert.DoesNotContain("qisuzhuang.docx", admin.Get("casedoc.aspx?cid=" + cid));
            // After deletion, the download is expected to throw rather than return the old bytes.
            Assert.ThrowsAny<HttpRequestException>(() => admin.GetBytes(f.Groups[2].Value));
        }

        [Fact]
        public void ACaseFileOfAScriptTypeIsNotStoredABackslashNameIsKeptAndOnlyTheCasesLawyersDeleteIt()
        {
            Browser admin = site.Admin();
            string cid = AddCase(admin, "ms", 0, ("brief", "脚本文件案件"), ("clientid", "-1"));
            string upload = "upload_ajax.ashx?action=upcasefile&cid=" + cid;
            // An .aspx upload is refused with a message.
            Assert.Contains("不允许上传此类型的文件", admin.PostFile(upload, "casefiles", "page.aspx", new byte[] { 1 }));
            // A script file is also sent through the case edit form's agent file field.
            admin.PostFile("caseedit_ms.aspx?t=edit&action=save&cid=" + cid + "&catid=0", "dailicifile", "agent.ashx", new byte[] { 1 },
                ("brief", "脚本文件案件"), ("stateid", "0"), ("colawyerid", "-1"), ("clientid", "-1"));
            // Whatever either response said, no file matching *.as?x may exist anywhere under the
            // site root on a path containing misdata.
            Assert.Empty(System.IO.Directory.GetFiles(site.Root, "*.as?x", System.IO.SearchOption.AllDirectories)
                .Where(p => p.Contains("misdata")));

            string json = admin.PostFile(upload, "casefiles", "reply\\2026.docx", new byte[] { 1 });
            // The JSON echoes a name holding a backslash whole, not cut at the backslash.
            Assert.Equal("reply\\2026.docx", System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("name").GetString());
            string doc = admin.Get("casedoc.aspx?cid=" + cid);
            // In the page script the backslash appears escaped, as two backslashes.
            Assert.Contains("caption: \"reply\\\\2026.docx\"", doc);
            string del = Regex.Match(doc, "url: \"(upload_ajax\\.ashx\\?action=delfile&fid=\\d+)\"").Groups[1].Value;
            // Another lawyer requesting this file's delete URL is refused, and the next check
            // shows the file is still listed.
            Assert.Contains("没有权限删除此文件", site.Lawyer().Get(del));
            Assert.Contains("2026.docx", admin.Get("casedoc.aspx?cid=" + cid));
        }

        [Fact]
        public void UploadsNeedALoginAndAFileAndOnlyTheCasesLawyersSeeItsDocuments()
        {
            Browser admin = site.Admin();
            string cid = AddCase(admin, "xz", 1, ("brief", "行政案"), ("clientid", "-1"));
            string upload = "upload_ajax.ashx?action=upcasefile&cid=" + cid;
            // Anonymous uploads are refused, and an anonymous request for a template is redirected
            // to the login page.
            Assert.Contains("您不能上传文件", site.Anonymous().PostFile(upload, "casefiles", "a.txt", new byte[] { 1 }));
            Browser anonymous = site.Anonymous();
            anonymous.Get("doctpl/xzwtdl.aspx?cid=" + cid + "&tplid=1");
            Assert.Equal("/login.aspx", anonymous.LastPath);
            // A post with no file is refused with its own message.
            Assert.Contains("请选择要上传文件", admin.Post(upload));
            admin.PostFile(upload, "casefiles", "a.txt", new byte[] { 1 });

            string doc = admin.Get("casedoc.aspx?cid=" + cid);
            // An administrative case offers one template to view and another to fill.
            Assert.Contains("行政诉讼授权委托书", Section(doc, "查看范文"));
            Assert.Contains("行政诉讼委托代理合同", Section(doc, "待填写范文"));
            // A lawyer not on the case gets an alert and neither the file names nor any template
            // links.
            string other = site.Lawyer().Get("casedoc.aspx?cid=" + cid);
            Assert.StartsWith("没有权限处理此案件的范文附件", Browser.Alert(other));
            Assert.DoesNotContain("a.txt", other);
            Assert.DoesNotContain("doctpl/", other);

            // State 14 archives an administrative case; afterwards nothing can be filled or
            // uploaded, but the uploaded file stays listed.
            admin.Post("caseedit_xz.aspx?t=edit&action=save&cid=" + cid + "&catid=1", ("brief", "行政案"), ("stateid", "14"), ("colawyerid", "-1"), ("clientid", "-1"));
            doc = admin.Get("casedoc.aspx?cid=" + cid);
            Assert.DoesNotContain("待填写范文", doc);
            Assert.DoesNotContain("上传文档", doc);
            Assert.Contains("a.txt", doc);
        }

        [Fact]
        public void AContractValueWithAQuoteIsShownWholeWhenReopened()
        {
            Browser admin = site.Admin();
            string cid = AddCase(admin, "ms", 0, ("brief", "引号案"), ("clientid", "-1"), ("clientname", "委托人"));
            string tpl = Link(Section(admin.Get("casedoc.aspx?cid=" + cid), "待填写范文"), "律师见证委托合同");
            var (action, inputs) = Form(tpl, admin.Get(tpl));
            admin.Post(action, inputs.Select(i => i.Item1 == "甲方" ? (i.Item1, "东方\"贸易\"公司") : i).ToArray());
            // Value stops at a raw quote, so a whole match proves the quotes were written encoded;
            // decoding then restores them.
            Assert.Equal("东方\"贸易\"公司", WebUtility.HtmlDecode(Value(admin.Get(tpl), "甲方")));
        }
    }
}
