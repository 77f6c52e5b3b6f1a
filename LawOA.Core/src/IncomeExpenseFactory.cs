/*
 * Reads income and expense records. It offers paged lists with an optional raw where fragment and
 * ieid-descending default order, the sum of moneycount over all or filtered rows, and a record
 * count per lawyer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class IncomeExpenseFactory : DbContext<IncomeExpenseModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<IncomeExpenseModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string defOrderby = orderby == "" ? "ieid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<IncomeExpenseModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<IncomeExpenseModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        public decimal GetTotalMoney(string whereSql)
        {
            // whereSql is appended after "where" verbatim, so it must be a bare condition such as
            // "lawyerid=3" without the keyword.
            if (string.IsNullOrEmpty(whereSql))
            {
                // An empty filter sums every row of the table, using the first column of the first
                // row of the result.
                return RunDecStatSql("select sum(moneycount) from IncomeExpense");
            }
            return RunDecStatSql("select sum(moneycount) from IncomeExpense where " + whereSql);
        }
        public int GetCountByLawyerId(int lid)
        {
            return Db.Queryable<IncomeExpenseModel>().Where(string.Format("lawyerid={0}", lid)).Count();
        }
    }
}
