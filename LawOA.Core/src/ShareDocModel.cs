/*
 * Maps one row of the ShareDoc table through SqlSugar. Entries link to a parent through
 * parentsdid, isdir marks folders, and sdid is generated by the database.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("ShareDoc")]
    public class ShareDocModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int sdid { get; set; }
        public string topdirids { get; set; } = "";
        public int parentsdid { get; set; }
        public bool isdir { get; set; }
        public string filename { get; set; } = "";
        public string fileext { get; set; } = "";
        public string filepath { get; set; } = "";
        public int filesize { get; set; }
        public int lawyerid { get; set; }
        public DateTime createdate { get; set; } = DateTime.Now;
    }
}
