/*
 * Holds plain properties with no SqlSugar table or column attributes. Two dates default to
 * UtilHelper.MinDateTime, there are two int amounts, and two strings start empty.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// 律所案件
    /// </summary>
    public class LawCaseFlgwModel
    {
        /// <summary>
        /// 风险开始时间
        /// </summary>
        public DateTime starttime { get; set; } = UtilHelper.MinDateTime;
        /// <summary>
        /// 风险截至时间
        /// </summary>
        public DateTime endtime { get; set; } = UtilHelper.MinDateTime;
        /// <summary>
        /// lvshifei and bananfei are ints, so they hold whole numbers only and start at 0.
        /// </summary>
        private int _lvshifei;
        public int lvshifei { get => _lvshifei; set => _lvshifei = value; }
        private int _bananfei;
        public int bananfei { get => _bananfei; set => _bananfei = value; }
        private string _unpaidreason = "";
        /// <summary>
        /// 未收费原因
        /// </summary>
        public string unpaidreason { get => _unpaidreason; set => _unpaidreason = value; }
        /// <summary>
        /// unpaidreason and remark default to empty strings rather than null.
        /// </summary>
        private string _remark = "";
        public string remark { get => _remark; set => _remark = value; }
    }
}
