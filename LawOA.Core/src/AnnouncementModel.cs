/*
 * Maps one row of the Announcement table through SqlSugar. aid is generated by the database, and
 * defaults fill the colour, content, publish date, end date and topnum when a caller leaves them
 * unset.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("Announcement")]//这里不能用实体的名字，要和数据表名字对应
    public class AnnouncementModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int aid { get; set; }
        public string title { get; set; }
        public int cateid { get; set; }
        public string titlecolor { get; set; } = "";
        public DateTime pubdate { get; set; } = DateTime.Now;
        public int lawyerid { get; set; }
        public DateTime enddate { get; set; } = UtilHelper.MinDateTime;
        /// <summary>
        /// topnum starts at 999 unless the caller sets it.
        /// </summary>
        public int topnum { get; set; } = 999;
        public string content { get; set; } = "";
    }
}
