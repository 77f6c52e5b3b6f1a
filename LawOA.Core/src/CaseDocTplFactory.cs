/*
 * Reads document templates as an unpaged list with an optional raw where fragment and
 * tplid-descending default order, or as the usable templates of one category.
 */
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class CaseDocTplFactory : DbContext<CaseDocTplModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<CaseDocTplModel> GetList(string whereSql, string orderby)
        {
            string defOrderby = orderby == "" ? "tplid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<CaseDocTplModel>().OrderBy(defOrderby).ToList();
            }
            return Db.Queryable<CaseDocTplModel>().Where(whereSql).OrderBy(defOrderby).ToList();
        }
        public List<CaseDocTplModel> GetByCatId(int cid)
        {
            // Templates whose isusable flag is not true are left out of the category list.
            return CurrentDb.GetList(cm => cm.catid == cid && cm.isusable==true);
        }
    }
}
