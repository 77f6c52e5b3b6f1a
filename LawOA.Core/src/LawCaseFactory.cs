/*
 * Adds LawCaseModel queries on top of DbContext<LawCaseModel>, using its Db client with SqlSugar
 * string conditions and string ordering. Callers pass SQL fragments for the filter and the sort,
 * and an empty sort falls back to cid desc.
 */
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class LawCaseFactory : DbContext<LawCaseModel>
    {
        /// <summary>
        /// 分页获取案件列表
        /// </summary>
        /// <param name="whereSql">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="totalcount">总数量</param>
        /// <returns></returns>
        public List<LawCaseModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            // An orderby of "" becomes cid desc, and any other value goes to OrderBy unchanged.
            string _orderby = orderby == "" ? "cid desc" : orderby;
            // A null or empty whereSql skips Where, so every row is paged.
            if (string.IsNullOrEmpty(whereSql))
            {
                // ToPageList returns one page and writes the total count of matching rows into
                // totalcount through the ref parameter.
                return Db.Queryable<LawCaseModel>().OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<LawCaseModel>().Where(whereSql).OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<LawCaseModel> GetList(string orderby)
        {
            // The unpaged overload applies the same default sort but no filter, returning every
            // case.
            string _orderby = orderby == "" ? "cid desc" : orderby;
            return Db.Queryable<LawCaseModel>().OrderBy(_orderby).ToList();
        }
        
        public int GetCountByLawyerId(int lid)
        {
            // Counts cases where lid matches either lawyerid or colawyerid. For lid 7 the
            // condition is "lawyerid=7 or colawyerid=7", and a case with both set to 7 is counted
            // once.
            return Db.Queryable<LawCaseModel>().Where(string.Format("lawyerid={0} or colawyerid={0}", lid)).Count();
        }
    }
}
