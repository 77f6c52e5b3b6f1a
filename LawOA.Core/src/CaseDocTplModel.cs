/*
 * Maps the CaseDocTpl table of document templates through SqlSugar. tplid is generated by the
 * database, catid ties a template to a case category, and both flags default to true, so a new
 * template starts out editable and usable.
 */
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 案件文书模板
    /// </summary>
    [SugarTable("CaseDocTpl")]
    public class CaseDocTplModel
    {
        private int _tplid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int tplid { get => _tplid; set => _tplid = value; }
        private int _catid;
        /// <summary>
        /// 案件类别ID
        /// </summary>
        public int catid { get => _catid; set => _catid = value; }
        private bool _isedit = true;
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool isedit { get => _isedit; set => _isedit = value; }
        /// <summary>
        /// tplfilename and remark start empty instead of null.
        /// </summary>
        private string _tplfilename = "";
        /// <summary>
        /// 模板文件名
        /// </summary>
        public string tplfilename { get => _tplfilename; set => _tplfilename = value; }
        private string _remark = "";
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get => _remark; set => _remark = value; }
        private bool _isusable = true;
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool isusable { get => _isusable; set => _isusable = value; }
    }
}
