/*
 * Lists SealFileModel rows for DbContext<SealFileModel>, either by a SQL filter string with a fid
 * desc default order, or by sid through CurrentDb.
 */
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace LawOA.Core
{
    /// <summary>
    /// 这个是子类,T类型是在SqlSugarBase中写死的
    /// </summary>
    public class SealFileFactory : DbContext<SealFileModel>
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public List<SealFileModel> GetList(string whereSql, string orderby)
        {
            // An orderby of "" becomes fid desc, and a null or empty whereSql returns every
            // attachment, unpaged.
            string _orderby = orderby == "" ? "fid desc" : orderby;
            if (string.IsNullOrEmpty(whereSql))
            {
                return Db.Queryable<SealFileModel>().OrderBy(_orderby).ToList();
            }
            return Db.Queryable<SealFileModel>().Where(whereSql).OrderBy(_orderby).ToList();
        }

        /// <summary>
        /// 通过印章ID获取印章附件
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public List<SealFileModel> GetBySid(int sid)
        {
            // Returns every file whose sid equals the argument, without any ordering set here.
            return CurrentDb.GetList(cm => cm.sid == sid);
        }
    }
}
