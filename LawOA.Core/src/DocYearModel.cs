/*
 * Maps the DocYear table through SqlSugar. Each row pairs a caseid and a docyear with a docseqno
 * counter, which starts at 1 in a new instance, and yid is generated by the database.
 */
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("DocYear")]//这里不能用实体的名字，要和数据表名字对应
    public class DocYearModel
    {
        private int _yid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int yid { get => _yid; set => _yid = value; }
        private int _caseid;
        public int caseid { get => _caseid; set => _caseid = value; }
        private int _docyear;
        public int docyear { get => _docyear; set => _docyear = value; }
        private int _docseqno = 1;
        public int docseqno { get => _docseqno; set => _docseqno = value; }
    }
}
