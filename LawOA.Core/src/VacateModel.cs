/*
 * Maps one row of the Vacate table through SqlSugar, with vid generated by the database on insert.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("Vacate")]
    public class VacateModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int vid { get; set; }
        public int lawyerid { get; set; }
        public string lawyername { get; set; } = "";
        public string vcate { get; set; } = "";
        public DateTime startdate { get; set; } = DateTime.Now;
        public string startapm { get; set; } = "";
        public DateTime enddate { get; set; } = DateTime.Now;
        public string endapm { get; set; } = "";
        public string daynums { get; set; } = "";
        public string reason { get; set; } = "";
        public DateTime pubdate { get; set; } = DateTime.Now;
        public int approved { get; set; }
        public int approverid { get; set; }
        /// <summary>
        /// startdate, enddate and pubdate default to construction time, but approvedtime starts at
        /// UtilHelper.MinDateTime. daynums and the half-day fields are kept as strings.
        /// </summary>
        public DateTime approvedtime { get; set; } = UtilHelper.MinDateTime;
        public string approvecomment { get; set; } = "";
    }
}
