/*
 * Reads client records. It offers a lookup by exact name, a paged or an unpaged ordered list, and
 * a comma-joined string of the ids of clients matching a raw where fragment. Ordering falls back
 * to cid descending when orderby is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class ClientFactory : DbContext<ClientModel>
    {


        public ClientModel GetByName(string name)
        {
            return CurrentDb.GetSingle(lm => lm.clientname == name);
        }
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<ClientModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            string defOrderby = orderby == "" ? "cid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<ClientModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<ClientModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }
        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<ClientModel> GetList(string orderby)
        {
            // This overload returns every client, unpaged and unfiltered.
            string defOrderby = orderby == "" ? "cid desc" : orderby;
            return  Db.Queryable<ClientModel>().OrderBy(defOrderby).ToList();
        }

        /// <summary>
        /// 根据whereSql获取ClientId列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <returns></returns>
        public string GetListIds(string whereSql)
        {
            System.Text.StringBuilder ids = new System.Text.StringBuilder();
            // prefix starts empty and becomes a comma after the first id, so clients 4, 7 and 9
            // give "4,7,9", and no match gives an empty string.
            string prefix = "";
            // All matching rows are loaded into memory before their ids are joined.
            foreach (var item in Db.Queryable<ClientModel>().Where(whereSql).ToList())
            {
                ids.Append(prefix + item.cid);
                prefix = ",";
            }
            return ids.ToString();
        }
    }
}
