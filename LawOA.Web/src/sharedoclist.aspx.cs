/*
 * Shows one level of the shared-document tree and handles t=del. The children of sdid (0 is the
 * top level) are fetched by parentsdid and placed in docList, folders first, then files. psdid
 * holds the current folder's parent for navigating up. Deleting a folder needs it to be empty and
 * the caller to be Partner level; deleting a file needs Partner level or ownership, and removes
 * the stored file before the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using LawOA.Core;
using System.Text;
using System.IO;


namespace LawOA.Web.lawoa
{
    public class sharedoclist : BasePage
    {
        public List<ShareDocModel> docList = new List<ShareDocModel>();
        /// <summary>
        /// Stays -1 when sdid is 0 or names no record; otherwise it is the current folder's
        /// parentsdid, which is 0 for a folder at the top.
        /// </summary>
        public int psdid = -1;
        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lawyer= Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                string t = RequestHelper.GetString("t");
                ShareDocFactory fac = new ShareDocFactory();
                int sdid = RequestHelper.GetInt("sdid",0);

                if(sdid > 0)
                {
                    ShareDocModel item = fac.GetById(sdid);
                    psdid = item == null ? -1 : item.parentsdid;
                }
                if (t=="del")
                {
                    ShareDocModel sd = fac.GetById(sdid);
                    if (sd == null)
                    {
                        Response.Redirect("sharedoclist.aspx");
                    }
                    if(sd.isdir)
                    {
                        // Emptiness is checked before the level check, so any caller asking to
                        // delete a non-empty folder gets the not-empty message.
                        List<ShareDocModel> list= fac.GetList("parentsdid=" + sdid, "");
                        if(list.Count>0)
                        {
                            UtilHelper.OutputJsTip(Page, "该目录下有子目录或文件，不能删除！", "sharedoclist.aspx?sdid=" + sd.parentsdid);
                            return;
                        }                        
                        if (loginLawyer.userlevel>=UserLevelType.Partner)
                        {
                            fac.Delete(sdid);
                            Response.Redirect("sharedoclist.aspx?sdid=" + sd.parentsdid);
                        }else
                        {
                            UtilHelper.OutputJsTip(Page, "您没有权限删除目录！", "sharedoclist.aspx?sdid=" + sd.parentsdid);
                        }
                    }else
                    {
                        // A file's uploader, recorded in lawyerid by upload_ajax, may delete it
                        // without Partner level.
                        if (loginLawyer.userlevel >= UserLevelType.Partner || sd.lawyerid== loginLawyer.lid)
                        {
                            string path = Server.MapPath(sd.filepath);
                            // The disk file is deleted only if present, so a missing file still
                            // lets the row be removed.
                            if(File.Exists(path))
                                File.Delete(path);
                            fac.Delete(sdid);
                            Response.Redirect("sharedoclist.aspx?sdid=" + sd.parentsdid);
                        }else
                        {
                            UtilHelper.OutputJsTip(Page, "您没有权限删除该文件！", "sharedoclist.aspx?sdid=" + sd.parentsdid);
                        }
                    }
                }
                else
                {

                    // Two passes over one list put folders before files while keeping GetList's
                    // order within each group.
                    List<ShareDocModel> list = fac.GetList("parentsdid=" + sdid, "");
                    foreach(var item in list)
                    {
                        if(item.isdir)
                            docList.Add(item);
                    }
                    foreach (var item in list)
                    {
                        if (!item.isdir)
                            docList.Add(item);
                    }


                }
            }
        }

        public string GetTopNavHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("<a href=\"sharedocupload.aspx?sdid={0}\" class=\"btn btn-default\" data-toggle=\"modal\" data-target=\"#modal\"><i class=\"fa fa-upload\"></i> 上传文件</a>",this.sdid));

            if(loginLawyer.userlevel>=UserLevelType.Partner)
                sb.AppendLine(string.Format("<a href=\"sharedocdir.aspx?t=add&sdid={0}\" class=\"btn btn-default\" data-toggle=\"modal\" data-target=\"#modal\"><i class=\"fa fa-plus-circle\"></i> 新建目录</a>",this.sdid));

            return sb.ToString();
        }

        /// <summary>
        /// Reads sdid from the request on each access, defaulting to 0, so the buttons target the
        /// folder being shown.
        /// </summary>
        public int sdid { get
            {
                return RequestHelper.GetInt("sdid",0);
            }}

        /// <summary>
        /// Picks the largest unit the size reaches and prints two decimals: 1536 gives 1.50KB,
        /// 1048576 gives 1.00MB, and 1023 gives 1023B.
        /// </summary>
        public static string DisplayFileSize(long size)
        {
            long KB = 1024;
            long MB = 1024 * 1024;
            // 1024*1024*1024 is computed in int and still fits, since 1073741824 is below
            // int.MaxValue.
            long GB = 1024 * 1024 * 1024;
            if (size >= GB)
            {
                float f = (float)size / (float)GB;
                return f.ToString("F2") + "GB";
            }
            else if (size >= MB)
            {
                float f = (float)size / (float)MB;
                return f.ToString("F2") + "MB";
            }
            else if (size >= KB)
            {
                float f = (float)size / (float)KB;
                return f.ToString("F2") + "KB";
            }
            else
                return string.Format("{0}B", size);
        }

    }    
}
