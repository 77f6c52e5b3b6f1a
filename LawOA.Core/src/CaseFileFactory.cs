/*
 * Reads case file records either as an unpaged list or as all files of one case. The list takes an
 * optional raw where fragment and is ordered by fid descending when no order is given; the
 * per-case lookup matches on the cid column.
 */
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class CaseFileFactory : DbContext<CaseFileModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<CaseFileModel> GetList(string whereSql, string orderby)
        {
            string defOrderby = orderby == "" ? "fid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<CaseFileModel>().OrderBy(defOrderby).ToList();
            }
            return Db.Queryable<CaseFileModel>().Where(whereSql).OrderBy(defOrderby).ToList();
        }

        public List<CaseFileModel> GetByCid(int cid)
        {
            return CurrentDb.GetList(cm => cm.cid == cid);
        }
    }
}
