/*
 * Reads employee contact records as paged lists and fetches the single contact of a lawyer. The
 * lists take an optional raw where fragment and are ordered by ecid descending by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class EmployeeContactFactory : DbContext<EmployeeContactModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<EmployeeContactModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string defOrderby = orderby == "" ? "ecid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<EmployeeContactModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<EmployeeContactModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        public EmployeeContactModel GetByLawyerId(int lawyerid)
        {
            // The lawyer id is formatted into the filter text as a plain integer.
            return Db.Queryable<EmployeeContactModel>().Where(string.Format("lawyerid={0}", lawyerid)).Single();
        }
    }
}
