/*
 * Maps the IncomeExpense table of money entries linked to a caseid and a clientid through
 * SqlSugar. ieid is generated by the database.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("IncomeExpense")]//这里不能用实体的名字，要和数据表名字对应
    public class IncomeExpenseModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ieid { get; set; }
        public int caseid { get; set; }
        public int clientid { get; set; }
        public string iecate { get; set; } = "";
        public string iemode { get; set; } = "";
        /// <summary>
        /// ietype starts at 1 unless the caller sets it.
        /// </summary>
        public int ietype { get; set; } = 1;
        public decimal moneycount { get; set; }
        public DateTime pubdate { get; set; } = DateTime.Now;
        public int lawyerid { get; set; }
        /// <summary>
        /// verify and verifyid start at 0 and verifydate at UtilHelper.MinDateTime, so a new entry
        /// carries no verification details until these are assigned.
        /// </summary>
        public int verify { get; set; }
        public DateTime verifydate { get; set; } = UtilHelper.MinDateTime;
        public int verifyid { get; set; }
        public string remark { get; set; } = "";
    }
}
