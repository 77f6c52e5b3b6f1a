/*
 * Maps the CaseYear table through SqlSugar. Each row pairs a catabbr and a caseyear with a
 * caseseqno counter, which starts at 1 in a new instance, and yid is generated by the database.
 */
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("CaseYear")]//这里不能用实体的名字，要和数据表名字对应
    public class CaseYearModel
    {
        private int _yid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int yid { get => _yid; set => _yid = value; }
        private string _catabbr;
        public string catabbr { get => _catabbr; set => _catabbr = value; }
        private int _caseyear;
        public int caseyear { get => _caseyear; set => _caseyear = value; }
        private int _caseseqno = 1;
        public int caseseqno { get => _caseseqno; set => _caseseqno = value; }
    }
}
