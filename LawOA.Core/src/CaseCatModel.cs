/*
 * Maps the CaseCat table of case categories through SqlSugar, and each property only reads and
 * writes its private backing field.
 */
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 案件类别
    /// </summary>
    [SugarTable("CaseCat")]
    public class CaseCatModel
    {
        /// <summary>
        /// cid is the key but not an identity column, so the caller must assign a unique value
        /// before inserting.
        /// </summary>
        private int _cid;
        /// <summary>
        /// 类别ID
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public int cid { get => _cid; set => _cid = value; }
        private string _catname;
        /// <summary>
        /// 案件类别名称
        /// </summary>
        public string catname { get => _catname; set => _catname = value; }
        private string _catabbr;
        /// <summary>
        /// 类别名称简写
        /// </summary>
        public string catabbr { get => _catabbr; set => _catabbr = value; }
        /// <summary>
        /// catdesc starts as an empty string, while catname and catabbr stay null until set.
        /// </summary>
        private string _catdesc = "";
        /// <summary>
        /// 类别描述
        /// </summary>
        public string catdesc { get => _catdesc; set => _catdesc = value; }
        private int _ordernum;
        /// <summary>
        /// 排序码
        /// </summary>
        public int ordernum { get => _ordernum; set => _ordernum = value; }
    }
}
