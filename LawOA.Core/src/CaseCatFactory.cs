/*
 * Lists case category records, optionally filtered by a raw SQL where fragment. Rows are ordered
 * by the given clause, or by cid descending when it is empty, and every matching row is returned
 * without paging.
 */
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class CaseCatFactory : DbContext<CaseCatModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<CaseCatModel> GetList(string whereSql, string orderby)
        {
            string defOrderby = orderby == "" ? "cid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<CaseCatModel>().OrderBy(defOrderby).ToList();
            }
            return Db.Queryable<CaseCatModel>().Where(whereSql).OrderBy(defOrderby).ToList();
        }

    }
}
