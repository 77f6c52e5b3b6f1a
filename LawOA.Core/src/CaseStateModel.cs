/*
 * Maps the CaseState table through SqlSugar. sid is not an identity column, so callers supply it,
 * and catid ties each state to a case category.
 */
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 案件状态
    /// </summary>
    [SugarTable("CaseState")]
    public class CaseStateModel
    {
        private int _sid;
        /// <summary>
        /// 状态ID
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public int sid { get => _sid; set => _sid = value; }
        private string _statename;
        /// <summary>
        /// 案件状态名称
        /// </summary>
        public string statename { get => _statename; set => _statename = value; }
        /// <summary>
        /// statename and statedesc stay null until assigned.
        /// </summary>
        private string _statedesc;
        /// <summary>
        /// 状态描述
        /// </summary>
        public string statedesc { get => _statedesc; set => _statedesc = value; }
        private int _catid;
        /// <summary>
        /// 案件类别ID
        /// </summary>
        public int catid { get => _catid; set => _catid = value; }
    }
}
