/*
 * Adds list queries for ShareDocModel to DbContext<ShareDocModel>: a filtered list with an sdid
 * desc default order, and a lookup of child rows by parentsdid.
 */
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class ShareDocFactory : DbContext<ShareDocModel>
    {
        public List<ShareDocModel> GetList(string whereSql, string orderby)
        {
            // An orderby of "" becomes sdid desc, and a null or empty whereSql returns every row,
            // unpaged.
            string _orderby = orderby == "" ? "sdid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<ShareDocModel>().OrderBy(_orderby).ToList();
            }
            return Db.Queryable<ShareDocModel>().Where(whereSql).OrderBy(_orderby).ToList();
        }

        public List<ShareDocModel> GetByParentId(int pid)
        {
            // Returns only rows whose parentsdid equals pid, one level down; deeper descendants
            // need further calls.
            return CurrentDb.GetList(cm => cm.parentsdid == pid);
        }
    }
}
