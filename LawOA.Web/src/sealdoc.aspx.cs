/*
 * Loads a seal request by sid and builds two JavaScript fragments for a file preview widget.
 * initialPreview holds one icon entry per attached file, and initialPreviewConfig holds the
 * matching object for each file: caption, size, delete URL, key and download URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class sealdoc : BasePage
    {
        public SealModel sealInfo = new SealModel();
        public string initialPreview = string.Empty;
        public string initialPreviewConfig = string.Empty;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);

            if (!Page.IsPostBack)
            {
                int sid = RequestHelper.GetInt("sid", 0);
                var fac = new SealFactory();

                sealInfo = fac.GetById(sid);

                //拼接附件预览js
                var filelist = new SealFileFactory().GetBySid(sid);
                // i starts at 1 so that filelist.Count == i marks the last file, which gets no
                // trailing comma; three files give "a,b,c". An empty list leaves both strings
                // empty.
                for (int i = 1; i <= filelist.Count; i++)
                {
                    var attr = filelist[i - 1];
                    initialPreview += string.Format("\"<i class='fa fa-file-word-o'></i>\"{0}",(filelist.Count == i ? "" : ","));
                    // Doubled braces produce literal braces in string.Format. The filename is
                    // JavaScript-encoded because it sits inside a quoted string. fid serves as
                    // both the delete parameter and the key.
                    initialPreviewConfig += string.Format("{{ caption: \"{0}\", size: {1}, width: \"120px\", url: \"upload_ajax.ashx?action=delsealfile&fid={2}\", key: {2},downloadUrl: \"{3}\"}}{4}",HttpUtility.JavaScriptStringEncode(attr.filename), attr.filesize,attr.fid,attr.filepath,(filelist.Count == i ? "" : ","));
                }               
            }
        }
    }
}
