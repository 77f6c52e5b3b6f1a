/*
 * Maps the CaseStage table through SqlSugar. sid is not an identity column, so the caller assigns
 * it, and catid ties each stage to a case category.
 */
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 案件阶段
    /// </summary>
    [SugarTable("CaseStage")]
    public class CaseStageModel
    {
        private int _sid;
        /// <summary>
        /// 阶段ID
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public int sid { get => _sid; set => _sid = value; }
        private string _stagename;
        /// <summary>
        /// 案件阶段名称
        /// </summary>
        public string stagename { get => _stagename; set => _stagename = value; }
        /// <summary>
        /// stagename and stagedesc have no initializer and stay null until set.
        /// </summary>
        private string _stagedesc;
        /// <summary>
        /// 阶段描述(状态)
        /// </summary>
        public string stagedesc { get => _stagedesc; set => _stagedesc = value; }
        private int _catid;
        /// <summary>
        /// 案件类别ID
        /// </summary>
        public int catid { get => _catid; set => _catid = value; }
    }
}
