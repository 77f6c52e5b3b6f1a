/*
 * Reads announcement records through the shared DbContext base. It offers a lookup by title, a
 * paged list with a caller-supplied filter and order, and a count of announcements per lawyer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    public class AnnouncementFactory : DbContext<AnnouncementModel>
    {
        public AnnouncementModel GetByTitle(string title)
        {
            return CurrentDb.GetSingle(lm => lm.title == title);
        }

        /// <summary>
        /// 获取分页记录列表
        /// </summary>
        public List<AnnouncementModel> GetList(string whereSql, string orderby, int pageindex, int pagesize, ref int totalcount)
        {
            // Only an exactly empty orderby gets the default newest-first aid order; a null
            // orderby is passed through unchanged.
            string defOrderby = orderby == "" ? "aid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<AnnouncementModel>().OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
            }
            return Db.Queryable<AnnouncementModel>().Where(whereSql).OrderBy(defOrderby).ToPageList(pageindex, pagesize, ref totalcount);
        }

        public int GetCountByLawyerId(int lid)
        {
            return Db.Queryable<AnnouncementModel>().Where(string.Format("lawyerid={0}", lid)).Count();
        }
    }
}
