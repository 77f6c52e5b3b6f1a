/*
 * Adds VacateModel queries to DbContext<VacateModel>: a paged list driven by SQL filter and sort
 * strings, and a count of requests for one lawyer.
 */
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class VacateFactory : DbContext<VacateModel>
    {
        /// <summary>
        /// 分页获取请假调休初始页列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="orderby"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public List<VacateModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            // An orderby of "" becomes vid desc, and any other value goes to OrderBy unchanged.
            string _orderby = orderby == "" ? "vid desc" : orderby;
            // A null or empty whereSql skips Where, so every request is paged.
            if (string.IsNullOrEmpty(whereSql))
            {
                // ToPageList returns only the requested page but sets totalcount to the number of
                // all matching rows.
                return Db.Queryable<VacateModel>().OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<VacateModel>().Where(whereSql).OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        /// <summary>
        /// 根据申请人获取请假调休个数
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns>
        public int GetCountByLawyerId(int lid)
        {
            // Counts rows whose lawyerid equals lid. For lid 3 the condition string is
            // "lawyerid=3".
            return Db.Queryable<VacateModel>().Where(string.Format("lawyerid={0}", lid)).Count();
        }
    }
}
