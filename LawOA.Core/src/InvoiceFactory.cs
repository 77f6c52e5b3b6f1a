/*
 * Reads invoice records as paged lists and counts invoices per lawyer id. The lists are filtered
 * by an optional raw where fragment and ordered by iid descending unless another order is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class InvoiceFactory : DbContext<InvoiceModel>
    {
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<InvoiceModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string defOrderby = orderby == "" ? "iid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<InvoiceModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<InvoiceModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        public int GetCountByLawyerId(int lid)
        {
            // The count is computed by the database; no rows are loaded.
            return Db.Queryable<InvoiceModel>().Where(string.Format("lawyerid={0}", lid)).Count();
        }
    }
}
