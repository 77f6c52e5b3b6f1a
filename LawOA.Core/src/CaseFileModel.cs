/*
 * Maps the CaseFile table, one row per uploaded file, through SqlSugar. fid is generated by the
 * database, and the other fields are plain values with no defaults.
 */
using SqlSugar;
using System;

namespace LawOA.Core
{
    /// <summary>
    /// 案件文档
    /// </summary>
    [SugarTable("CaseFile")]
    public class CaseFileModel
    {
        private int _fid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int fid { get => _fid; set => _fid = value; }
        /// <summary>
        /// cid is an ordinary column here, not a key.
        /// </summary>
        private int _cid;
        public int cid { get => _cid; set => _cid = value; }
        /// <summary>
        /// filename and filepath have no initializer and stay null until set.
        /// </summary>
        private string _filename;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string filename { get => _filename; set => _filename = value; }
        private string _filepath;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string filepath { get => _filepath; set => _filepath = value; }
        private int _filesize;
        /// <summary>
        /// 文件大小,KB
        /// </summary>
        public int filesize { get => _filesize; set => _filesize = value; }
        /// <summary>
        /// uploaddate has no default, so it stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _uploaddate;
        /// <summary>
        /// 上传日期
        /// </summary>
        public DateTime uploaddate { get => _uploaddate; set => _uploaddate = value; }
    }
}
