/*
 * Lists client role records page by page, with an optional raw where fragment and rid-descending
 * order by default. The total number of matches comes back through totalcount.
 */
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class ClientRoleFactory : DbContext<ClientRoleModel>
    {
        public List<ClientRoleModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string defOrderby = orderby == "" ? "rid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<ClientRoleModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<ClientRoleModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }
    }
}
