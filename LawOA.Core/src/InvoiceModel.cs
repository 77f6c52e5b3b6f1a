/*
 * Maps the Invoice table through SqlSugar. iid is generated by the database, text fields start
 * empty and pubdate takes the construction time.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("Invoice")]//这里不能用实体的名字，要和数据表名字对应
    public class InvoiceModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int iid { get; set; }
        public int lawyerid { get; set; }
        public int caseid { get; set; }
        public string purpose { get; set; } = "";
        public string icate { get; set; } = "";
        public string title { get; set; } = "";
        public string taxpayernumber { get; set; } = "";
        public string bankofdeposit { get; set; } = "";
        public string bankaccount { get; set; } = "";
        public string address { get; set; } = "";
        public string tel { get; set; } = "";
        /// <summary>
        /// moneycount is a decimal, so amounts are held exactly in base ten rather than as binary
        /// floating point.
        /// </summary>
        public decimal moneycount { get; set; }
        public string remark { get; set; } = "";
        public DateTime pubdate { get; set; } = DateTime.Now;
        /// <summary>
        /// opened, openedid and openeddate start as 0, 0 and UtilHelper.MinDateTime, which is the
        /// state of a new invoice until these fields are set.
        /// </summary>
        public int opened { get; set; }
        public DateTime openeddate { get; set; } = UtilHelper.MinDateTime;
        public int openedid { get; set; }
    }
}
