/*
 * Adds one paged list query for RemindDateModel to DbContext<RemindDateModel>. It takes a SQL
 * filter string and a sort string.
 */
using SqlSugar;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class RemindDateFactory : DbContext<RemindDateModel>
    {
        public List<RemindDateModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            // An orderby of "" sorts by cid desc.
            string _orderby = orderby == "" ? "cid desc" : orderby;
            // A null or empty whereSql skips Where, and totalcount is filled with the full match
            // count through the ref parameter.
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<RemindDateModel>().OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<RemindDateModel>().Where(whereSql).OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
        }
    }
}
