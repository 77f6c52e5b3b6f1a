/*
 * Adds LawyerModel lookups to DbContext<LawyerModel>. A single lookup by username goes through
 * CurrentDb, and the paged and unpaged lists go through Db with SQL string filters and a lid desc
 * default sort.
 */
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class LawyerFactory : DbContext<LawyerModel>
    {
        /// <summary>
        /// 通过用户名获取用户
        /// </summary>
        /// <param name="name">用户名</param>
        /// <returns></returns>
        public LawyerModel GetByName(string name)
        {
            // Compares username to name for equality and returns the single row
            // CurrentDb.GetSingle yields.
            return CurrentDb.GetSingle(lm => lm.username == name);
        }

        /// <summary>
        /// An orderby of "" becomes lid desc, a null or empty whereSql skips filtering, and
        /// totalcount receives the count of all matching rows, not just this page.
        /// </summary>
        public List<LawyerModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string _orderby = orderby == "" ? "lid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<LawyerModel>().OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<LawyerModel>().Where(whereSql).OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<LawyerModel> GetList(string whereSql, string orderby)
        {
            // Uses the same filter and sort rules as the paged overload but returns every matching
            // row at once.
            string _orderby = orderby == "" ? "lid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<LawyerModel>().OrderBy(_orderby).ToList();
            }
            return Db.Queryable<LawyerModel>().Where(whereSql).OrderBy(_orderby).ToList();
        }
    }
}
