/*
 * Queries case document records. It offers an unpaged filtered list, ordered by docid descending
 * by default, and lookups by case id alone, by case id with a document category, or by case id
 * with a template id.
 */
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
namespace LawOA.Core
{
    public class CaseDocFactory : DbContext<CaseDocModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<CaseDocModel> GetList(string whereSql, string orderby)
        {
            // An empty orderby selects the default order; a null one is kept as is.
            string defOrderby = orderby == "" ? "docid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<CaseDocModel>().OrderBy(defOrderby).ToList();
            }
            return Db.Queryable<CaseDocModel>().Where(whereSql).OrderBy(defOrderby).ToList();
        }

        public CaseDocModel GetByCat(int cid,string doccat)
        {
            return CurrentDb.GetSingle(cm => cm.caseid == cid && cm.doccat == doccat);
        }

        public List<CaseDocModel> GetByCid(int cid)
        {
            return CurrentDb.GetList(cm => cm.caseid == cid);
        }
        public CaseDocModel GetByCTID(int cid,int tplid)
        {
            return CurrentDb.GetSingle(cm => cm.caseid == cid && cm.tplid==tplid);
        }
    }
}
