/*
 * Shows one seal-use request. It loads the record by sid, looks in /sealuploads/ under the
 * record's creation year and sid for a file, and exposes the first file found as sealfile and
 * sealfilepath. It then loads the attached file rows into sealfiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LawOA.Core;

namespace LawOA.Web.lawoa
{
    public class sealview : BasePage
    {
        SealFactory fac = new SealFactory();
        LawyerFactory lawFac = new LawyerFactory();
        SealFileFactory sff = new SealFileFactory();

        public SealModel pageInfo;
        public string sealfile = "";
        public string sealfilepath = "";
        public List<SealFileModel> sealfiles = new List<SealFileModel>();
        protected void Page_Load(object sender, EventArgs e)
        {
            LawyerModel lawyer= Security.CheckRedirect(UserLevelType.Lawyer, ref loginLawyer);
            if (!Page.IsPostBack)
            {
                int sid = RequestHelper.GetInt("sid", 0);
                pageInfo = fac.GetById(sid);
                // The year comes from createtime rather than the current date, so the folder
                // follows the year the request was created.
                string path =  string.Format("/sealuploads/{0}/{1}/",  pageInfo.createtime.Year ,pageInfo.sid);
                var mappath = UtilHelper.GetMapPath(path);
                if (Directory.Exists(mappath))
                {
                    DirectoryInfo dir = new DirectoryInfo(mappath);
                    FileInfo[] files = dir.GetFiles();

                    // Only the first entry from GetFiles is used; with an empty or absent folder,
                    // both fields stay empty strings.
                    if (files.Length>0)
                    {
                        FileInfo file = files[0];
                        sealfile = file.Name;
                        sealfilepath = path + sealfile;
                    }
                }
                sealfiles = sff.GetBySid(sid);

            }
        }
    }
}
