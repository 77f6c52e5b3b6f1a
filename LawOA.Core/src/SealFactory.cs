/*
 * Adds SealModel queries to DbContext<SealModel>. It looks a seal up by title through CurrentDb,
 * lists seals by page with a SQL string filter and an sid desc default sort, and counts seals per
 * applicant.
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
    public class SealFactory : DbContext<SealModel>
    {
        /// <summary>
        /// 通过印章名称获取印章
        /// </summary>
        /// <param name="title">印章名称</param>
        /// <returns></returns>
        public SealModel GetByTitle(string title)
        {
            // Matches title by equality through an expression passed to CurrentDb.GetSingle.
            return CurrentDb.GetSingle(lm => lm.title == title);
        }

        /// <summary>
        /// 分页获取印章列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="orderby"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        public List<SealModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            // An orderby of "" becomes sid desc, and any other string is passed to OrderBy as
            // given.
            string _orderby = orderby == "" ? "sid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                // With no filter every seal is paged, and totalcount receives the number of all
                // rows, not just this page.
                return Db.Queryable<SealModel>().OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<SealModel>().Where(whereSql).OrderBy(_orderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        public int GetCountByLawyerId(int lid)
        {
            // Counts rows whose applicantlawyerid equals lid. For lid 12 the condition string is
            // "applicantlawyerid=12".
            return Db.Queryable<SealModel>().Where(string.Format("applicantlawyerid={0}", lid)).Count();
        }
    }
}
