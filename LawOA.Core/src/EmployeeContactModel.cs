/*
 * Maps the EmployeeContact table through SqlSugar, one contact record per lawyerid value given.
 * ecid is generated by the database.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("EmployeeContact")]//这里不能用实体的名字，要和数据表名字对应
    public class EmployeeContactModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ecid { get; set; }
        public int lawyerid { get; set; }
        /// <summary>
        /// Every text field starts empty, and updatedate takes the time the object is built, not
        /// the time it is saved.
        /// </summary>
        public string sex { get; set; } = "";
        public string department { get; set; } = "";
        public string position { get; set; } = "";
        public string mobilephone { get; set; } = "";
        public string telphone { get; set; } = "";
        public string qqnumber { get; set; } = "";
        public string wxnumber { get; set; } = "";
        public string email { get; set; } = "";
        public DateTime updatedate { get; set; } = DateTime.Now;
    }
}
