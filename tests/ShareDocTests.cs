/*
 * Drives the shared-document pages of the running site end to end through Browser sessions from
 * the Site fixture, which every test in this class shares, so each test creates folders under
 * names no other test uses. Folder posts the add form and scrapes the new folder's sdid from the
 * listing it returns. Upload posts a multipart file to the ajax handler. Listed reads a folder
 * listing and pairs a file's download link with the sdid in its delete link. Tests create folders,
 * upload into them, look the files up, then delete, download or check permissions by those ids.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class ShareDocTests : IClassFixture<Site>
    {
        readonly Site site;

        public ShareDocTests(Site site) { this.site = site; }

        /// <summary>Makes a folder under parent through sharedocdir.aspx and returns its sdid.</summary>
        static string Folder(Browser b, string parent, string name)
        {
            // The save posts back the parent's listing, so the new folder's link is found in that
            // response without another request.
            string list = b.Post("sharedocdir.aspx?t=add&action=save&sdid=" + parent, ("filename", name));
            // Groups[1].Value is an empty string when nothing matches, which is why callers can
            // assert the result is not "".
            return Regex.Match(list, @"sharedoclist\.aspx\?sdid=(\d+)"">" + name + "<").Groups[1].Value;
        }

        static string Upload(Browser b, string sdid, string name, byte[] bytes) =>
            b.PostFile("upload_ajax.ashx?action=updoc&sdid=" + sdid, "docfiles", name, bytes);

        /// <summary>The sdid and download path of a file listed in a folder.</summary>
        static (string sdid, string path) Listed(Browser b, string folder, string name)
        {
            string list = b.Get("sharedoclist.aspx?sdid=" + folder);
            // Singleline lets .*? cross line breaks, and being lazy it stops at the first delete
            // link after the file's anchor, taking that row's sdid; files and folders both use
            // sdid in delete links.
            Match m = Regex.Match(list, "<a href=\"([^\"]+)\">" + name + "</a>.*?t=del&amp;sdid=(\\d+)", RegexOptions.Singleline);
            return (m.Groups[2].Value, m.Groups[1].Value);
        }

        [Fact]
        public void FoldersNestAndDocumentsUploadIntoEachAndDownloadWithTheSameBytes()
        {
            Browser admin = site.Admin();
            // inner is created with outer's sdid as its parent, so it should appear only inside
            // outer.
            string outer = Folder(admin, "0", "合同范本"), inner = Folder(admin, outer, "买卖合同");
            Assert.NotEqual("", inner);
            // The root listing must not show the nested folder, only its parent.
            Assert.DoesNotContain("买卖合同", admin.Get("sharedoclist.aspx"));
            Assert.Contains("返回上级目录", admin.Get("sharedoclist.aspx?sdid=" + inner));

            byte[] doc = new byte[3000], note = Encoding.UTF8.GetBytes("范本说明");
            // The cast wraps modulo 256, e.g. i = 37 gives 259, stored as 3, so the content is not
            // a run of one repeated value.
            for (int i = 0; i < doc.Length; i++) doc[i] = (byte)(i * 7);
            Assert.Contains("\"status\": 1", Upload(admin, inner, "contract.docx", doc));
            Upload(admin, outer, "readme.txt", note);
            var (_, docPath) = Listed(admin, inner, "contract.docx");
            var (_, notePath) = Listed(admin, outer, "readme.txt");
            // 3000 bytes / 1024 = 2.9296875, shown rounded to two places as 2.93KB.
            Assert.Contains("2.93KB", admin.Get("sharedoclist.aspx?sdid=" + inner));
            // Byte-for-byte equality proves the download returns exactly what was uploaded.
            Assert.Equal(doc, admin.GetBytes(docPath));
            Assert.Equal(note, admin.GetBytes(notePath));
        }

        [Fact]
        public void ARenamedFolderShowsItsNewName()
        {
            Browser admin = site.Admin();
            string sdid = Folder(admin, "0", "旧名目录");
            Assert.Contains("value=\"旧名目录\"", admin.Get("sharedocdir.aspx?t=edit&sdid=" + sdid));
            string list = admin.Post("sharedocdir.aspx?t=edit&action=save&sdid=" + sdid, ("filename", "新名目录"));
            Assert.Contains("新名目录", list);
            Assert.DoesNotContain("旧名目录", list);
        }

        [Fact]
        public void OnlyAnEmptyFolderCanBeDeletedAndADeletedFileIsGone()
        {
            Browser admin = site.Admin();
            string outer = Folder(admin, "0", "待清理"), inner = Folder(admin, outer, "空目录");
            Upload(admin, outer, "old.txt", Encoding.UTF8.GetBytes("旧"));
            var (fileId, path) = Listed(admin, outer, "old.txt");

            // outer still holds inner and old.txt, so the first delete is refused with an alert.
            Assert.StartsWith("该目录下有子目录或文件，不能删除", Browser.Alert(admin.Get("sharedoclist.aspx?t=del&sdid=" + outer)));
            Assert.DoesNotContain("空目录", admin.Get("sharedoclist.aspx?t=del&sdid=" + inner));
            Assert.DoesNotContain("old.txt", admin.Get("sharedoclist.aspx?t=del&sdid=" + fileId));
            // GetByteArrayAsync throws HttpRequestException on a non-success status, so this
            // asserts the stored file no longer downloads.
            Assert.ThrowsAny<HttpRequestException>(() => admin.GetBytes(path));
            // After the empty subfolder and the file are removed, the same delete of outer now
            // succeeds.
            Assert.DoesNotContain("待清理", admin.Get("sharedoclist.aspx?t=del&sdid=" + outer));
        }

        [Fact]
        public void ALawyerDeletesOnlyOwnFilesAndNoFolderAndUploadNeedsLoginAndAFile()
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            string folder = Folder(admin, "0", "公共资料");
            Upload(admin, folder, "admin.txt", Encoding.UTF8.GetBytes("a"));
            Upload(lawyer, folder, "lawyer.txt", Encoding.UTF8.GetBytes("b"));
            var (adminFile, _) = Listed(admin, folder, "admin.txt");
            // Both ids are read through the admin session; only the delete attempts below use the
            // lawyer's.
            var (lawyerFile, _) = Listed(admin, folder, "lawyer.txt");

            Assert.StartsWith("您没有权限删除该文件", Browser.Alert(lawyer.Get("sharedoclist.aspx?t=del&sdid=" + adminFile)));
            Assert.DoesNotContain("lawyer.txt", lawyer.Get("sharedoclist.aspx?t=del&sdid=" + lawyerFile));
            // The target folder is empty, so the refusal comes from the lawyer's rights, not from
            // contents.
            Assert.StartsWith("您没有权限删除目录", Browser.Alert(lawyer.Get("sharedoclist.aspx?t=del&sdid=" + Folder(admin, folder, "空的"))));

            Assert.StartsWith("您没有权限管理目录", Browser.Alert(lawyer.Post("sharedocdir.aspx?t=add&action=save&sdid=" + folder, ("filename", "律师目录"))));
            Assert.StartsWith("您没有权限管理目录", Browser.Alert(lawyer.Post("sharedocdir.aspx?t=edit&action=save&sdid=" + folder, ("filename", "律师改名"))));
            Assert.Contains("不允许上传此类型的文件", Upload(lawyer, folder, "run.ashx", new byte[] { 1 }));
            // Both the folder and the root listing are searched, so a folder added or renamed at
            // either level would be caught.
            string list = admin.Get("sharedoclist.aspx?sdid=" + folder) + admin.Get("sharedoclist.aspx");
            Assert.DoesNotContain("律师目录", list);
            Assert.DoesNotContain("律师改名", list);
            Assert.DoesNotContain("run.ashx", list);

            Assert.Contains("您不能上传文件", Upload(site.Anonymous(), folder, "x.txt", new byte[] { 1 }));
            // No fields are passed, so the form body is empty and holds no file part.
            Assert.Contains("请选择要上传文件", admin.Post("upload_ajax.ashx?action=updoc&sdid=" + folder));
        }
    }
}
