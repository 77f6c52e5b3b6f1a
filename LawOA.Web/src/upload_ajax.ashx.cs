/*
 * Handles file uploads and deletions sent by AJAX and answers with a small JSON string.
 * ProcessRequest refuses callers for whom Security.Check returns null. It then dispatches on
 * action to upload routines for case, seal and shared-document files or delete routines for case
 * and seal files; an unknown action writes nothing. Each upload rejects server-script extensions,
 * saves the file under a year folder with a random name, builds the reply, and then inserts the
 * row. Each delete requires Partner level or a link to the owning case or seal.
 */
using System;
using System.Web;
using System.Text;
using System.IO;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class upload_ajax : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Later routines call Security.Check again and use its result directly, relying on
            // this check having passed.
            if (Security.Check() == null)
            {
                context.Response.Write("{\"status\": 0, \"msg\": \"您不能上传文件！\"}");
                return;
            }
            string action = RequestHelper.GetString("action");
            if (action == "upcasefile")
            {
                UpLoadCaseFiles(context);
                return;
            }
            if (action == "upsealfile")
            {
                UpLoadSealFiles(context);
                return;
            }
            if (action == "updoc")
            {
                UpLoadDocFiles(context);
                return;
            }
            if (action == "delfile")
            {
                DeleteCaseFile(context);
                return;
            }
            if (action == "delsealfile")
            {
                DeleteSealFile(context);
            }
        }

        private void UpLoadCaseFiles(HttpContext context)
        {
            // casefiles is the expected form field; a request without it gets the error reply.
            HttpPostedFile file = context.Request.Files["casefiles"];
            if (file == null)
            {
                context.Response.Write("{\"error\": \"请选择要上传文件！\"}");
                return;
            }
            int cid = RequestHelper.GetInt("cid", 0);
            // Only extensions flagged by IsServerScriptExt are refused; any other extension is
            // reused in the stored name.
            string ext = UtilHelper.GetFileExt(file.FileName);
            if (UtilHelper.IsServerScriptExt(ext))
            {
                context.Response.Write("{\"error\": \"不允许上传此类型的文件！\"}");
                return;
            }
            // A GUID with its dashes removed gives a 32-character stem, so stored names do not
            // clash, and the original name is kept only in the row.
            string newFileName = Guid.NewGuid().ToString().Replace("-","") + "." + ext;
            // Files go into a folder for the current upload year, created on first use below.
            string path = string.Format("/misdata/caseuploads/{0}/", DateTime.Now.Year.ToString());
            CaseFileModel item = new CaseFileModel();
            item.cid = cid;
            item.uploaddate = DateTime.Now;
            item.filename = file.FileName;
            item.filepath = path + newFileName;
            // ContentLength is in bytes, so filesize and the size field of the reply are byte
            // counts.
            item.filesize = file.ContentLength;
            string rs = "";
            try
            {
                int filesize = item.filesize;
                string filename = item.filename;

                // GetMapPath turns the site path into a disk folder for saving, while filepath
                // keeps the site-relative form that the delete routines map back later.
                string basePath = UtilHelper.GetMapPath(path);
                string filePath = path + newFileName;
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }
                // The file is saved first, then the success reply is built, then the row is
                // inserted; an exception at any of these steps replaces the reply with the general
                // error message.
                file.SaveAs(basePath + newFileName);
                // Client-supplied values pass through JavaScriptStringEncode before being placed
                // in quotes, so a quote or backslash in a file name keeps the JSON valid; size is
                // written as a bare number.
                rs = "{\"status\": 1, \"msg\": \"上传文件成功！\", \"name\": \""+HttpUtility.JavaScriptStringEncode(filename)+"\", \"path\": \""+HttpUtility.JavaScriptStringEncode(filePath)+"\", \"size\": "+filesize +", \"ext\": \""+HttpUtility.JavaScriptStringEncode(ext)+ "\"}";

                CaseFileFactory fac = new CaseFileFactory();
                fac.Insert(item);


            }
            catch
            {
                rs = "{\"error\": \"上传过程中发生意外错误！\"}";
            }            
            context.Response.Write(rs);
            // Response.End stops the request once the reply is written.
            context.Response.End();
        }
        /// <summary>
        /// Same steps as UpLoadCaseFiles, using the sealfiles field, sid as the owner id and a
        /// sealuploads year folder.
        /// </summary>
        private void UpLoadSealFiles(HttpContext context)
        {
            HttpPostedFile file = context.Request.Files["sealfiles"];
            if (file == null)
            {
                context.Response.Write("{\"error\": \"请选择要上传文件！\"}");
                return;
            }
            int sid = RequestHelper.GetInt("sid", 0);
            string ext = UtilHelper.GetFileExt(file.FileName);
            if (UtilHelper.IsServerScriptExt(ext))
            {
                context.Response.Write("{\"error\": \"不允许上传此类型的文件！\"}");
                return;
            }
            string newFileName = Guid.NewGuid().ToString().Replace("-", "") + "." + ext;
            string path = string.Format("/misdata/sealuploads/{0}/", DateTime.Now.Year.ToString());
            SealFileModel item = new SealFileModel();
            item.sid = sid;
            item.uploaddate = DateTime.Now;
            item.filename = file.FileName;
            item.filepath = path + newFileName;
            item.filesize = file.ContentLength;
            string rs = "";
            try
            {
                int filesize = item.filesize;
                string filename = item.filename;

                string basePath = UtilHelper.GetMapPath(path);
                string filePath = path + newFileName;
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }
                file.SaveAs(basePath + newFileName);
                rs = "{\"status\": 1, \"msg\": \"上传文件成功！\", \"name\": \"" + HttpUtility.JavaScriptStringEncode(filename) + "\", \"path\": \"" + HttpUtility.JavaScriptStringEncode(filePath) + "\", \"size\": " + filesize + ", \"ext\": \"" + HttpUtility.JavaScriptStringEncode(ext) + "\"}";

                SealFileFactory fac = new SealFileFactory();
                fac.Insert(item);


            }
            catch
            {
                rs = "{\"error\": \"上传过程中发生意外错误！\"}";
            }
            context.Response.Write(rs);
            context.Response.End();
        }

        /// <summary>
        /// Same pattern for shared documents, except that the name comes from GetGuidCode, the
        /// extension is stored lower-cased, and the uploader is recorded as owner.
        /// </summary>
        private void UpLoadDocFiles(HttpContext context)
        {
            HttpPostedFile file = context.Request.Files["docfiles"];
            if (file == null)
            {
                context.Response.Write("{\"error\": \"请选择要上传文件！\"}");
                return;
            }
            int sdid = RequestHelper.GetInt("sdid", 0);
            string ext = UtilHelper.GetFileExt(file.FileName);
            if (UtilHelper.IsServerScriptExt(ext))
            {
                context.Response.Write("{\"error\": \"不允许上传此类型的文件！\"}");
                return;
            }
            string newFileName = UtilHelper.GetGuidCode() + "." + ext;
            string path = string.Format("/misdata/docfiles/{0}/", DateTime.Now.Year.ToString());

            LawyerModel lawyer = Security.Check();
            ShareDocModel item = new ShareDocModel();
            
            // parentsdid places the file in folder sdid; 0 puts it at the top level of
            // sharedoclist.
            item.parentsdid = sdid;
            item.filename = file.FileName;
            item.filepath = path + newFileName;
            item.filesize = file.ContentLength;
            item.fileext = ext.ToLower();
            item.isdir = false;
            item.lawyerid = lawyer.lid;

            string rs = "";
            try
            {
                int filesize = item.filesize;
                string filename = item.filename;

                string basePath = UtilHelper.GetMapPath(path);
                string filePath = path + newFileName;
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }
                file.SaveAs(basePath + newFileName);
                rs = "{\"status\": 1, \"msg\": \"上传文件成功！\", \"name\": \"" + HttpUtility.JavaScriptStringEncode(filename) + "\", \"path\": \"" + HttpUtility.JavaScriptStringEncode(filePath) + "\", \"size\": " + filesize + ", \"ext\": \"" + HttpUtility.JavaScriptStringEncode(ext) + "\"}";

                ShareDocFactory fac = new ShareDocFactory();
                fac.Insert(item);

            }
            catch
            {
                rs = "{\"error\": \"上传过程中发生意外错误！\"}";
            }
            context.Response.Write(rs);
            context.Response.End();
        }
        private void DeleteCaseFile(HttpContext context)
        {
            int fid = RequestHelper.GetInt("fid", 0);
            CaseFileFactory fac = new CaseFileFactory();
            CaseFileModel item = fac.GetById(fid);
            LawyerModel lawyer = Security.Check();
            // The case is looked up only when the file exists, giving the owning case for the
            // permission test below.
            LawCaseModel lawCase = item == null ? null : new LawCaseFactory().GetById(item.cid);
            // Refused when the file exists, the caller is below Partner, and the case is missing
            // or names the caller as neither lawyerid nor colawyerid. A Lawyer who is colawyerid
            // on the case may delete; a Lawyer not on it may not.
            if (item != null && lawyer.userlevel < UserLevelType.Partner && (lawCase == null || (lawCase.lawyerid != lawyer.lid && lawCase.colawyerid != lawyer.lid)))
            {
                context.Response.Write("{\"msg\": \"没有权限删除此文件！\"}");
                return;
            }
            // A fid with no record skips deletion but still gets the success reply.
            if(item != null)
            {
                // The disk file is removed before the row.
                File.Delete(UtilHelper.GetMapPath(item.filepath));
                fac.Delete(fid);
            }

            string rs = "{\"msg\": \"删除文件成功！！\"}";
            context.Response.Write(rs);
            context.Response.End();
        }

        private void DeleteSealFile(HttpContext context)
        {
            int fid = RequestHelper.GetInt("fid", 0);
            SealFileFactory fac = new SealFileFactory();
            SealFileModel item = fac.GetById(fid);
            LawyerModel lawyer = Security.Check();
            SealModel seal = item == null ? null : new SealFactory().GetById(item.sid);
            // For seal files, only the applicant of the owning seal, or a caller at Partner level
            // or above, passes.
            if (item != null && lawyer.userlevel < UserLevelType.Partner && (seal == null || seal.applicantlawyerid != lawyer.lid))
            {
                context.Response.Write("{\"msg\": \"没有权限删除此文件！\"}");
                return;
            }
            if (item != null)
            {
                File.Delete(UtilHelper.GetMapPath(item.filepath));
                fac.Delete(fid);
            }

            string rs = "{\"msg\": \"删除文件成功！！\"}";
            context.Response.Write(rs);
            context.Response.End();
        }

        /// <summary>
        /// Returning false makes ASP.NET use a fresh handler instance for each request instead of
        /// reusing one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
