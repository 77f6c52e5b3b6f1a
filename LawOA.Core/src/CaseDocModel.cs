/*
 * Maps the CaseDoc table through SqlSugar. Each row ties a case to its template and author, with
 * two timestamps, and keeps the document content as one string in docxml. The same namespace holds
 * plain fill classes with no database attributes, whose public string fields name the blanks of
 * one kind of document each. Two of those classes have methods that report whether a
 * comma-separated field holds a given item, by splitting the field and comparing each piece
 * exactly.
 */
using SqlSugar;
using System;

namespace LawOA.Core
{
    /// <summary>
    /// 案件文书
    /// </summary>
    [SugarTable("CaseDoc")]
    public class CaseDocModel
    {
        /// <summary>
        /// docid is an identity column, so the database assigns it on insert.
        /// </summary>
        private int _docid;
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int docid { get => _docid; set => _docid = value; }
        private int _caseid;
        /// <summary>
        /// 案件ID
        /// </summary>
        public int caseid { get => _caseid; set => _caseid = value; }
        /// <summary>
        /// doccat starts empty rather than null, so a document saved without a category writes
        /// empty text.
        /// </summary>
        private string _doccat = "";
        /// <summary>
        /// 文书类别,如委托合同、代理词
        /// </summary>
        public string doccat { get => _doccat; set => _doccat = value; }
        private int _tplid;
        /// <summary>
        /// 模板ID
        /// </summary>
        public int tplid { get => _tplid; set => _tplid = value; }
        private int _lawyerid;
        /// <summary>
        /// 起草人ID
        /// </summary>
        public int lawyerid { get => _lawyerid; set => _lawyerid = value; }
        /// <summary>
        /// Both timestamps take DateTime.Now when the object is constructed, not when it is saved.
        /// Nothing here moves lastmoddate forward, so an update must set it explicitly.
        /// </summary>
        private DateTime _createdate = DateTime.Now;
        /// <summary>
        /// 起草时间
        /// </summary>
        public DateTime createdate { get => _createdate; set => _createdate = value; }
        private DateTime _lastmoddate = DateTime.Now;
        /// <summary>
        /// 最后修改日期
        /// </summary>
        public DateTime lastmoddate { get => _lastmoddate; set => _lastmoddate = value; }
        /// <summary>
        /// docxml starts as an empty string, so reading it before content is assigned gives empty
        /// text, never null.
        /// </summary>
        private string _docxml = "";
        /// <summary>
        /// 文书XML数据
        /// </summary>
        public string docxml { get => _docxml; set => _docxml = value; }
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 常年法律顾问合同企业
    {
        #region 数据库定义字段
        /// <summary>
        /// Every field is one blank of the document and starts as an empty string, so a blank the
        /// caller never fills comes out as empty text rather than null.
        /// </summary>
        public string 年份 = "";
        public string 顾字第几号 = "";
        public string 甲方 = "";
        public string 法定代表人 = "";
        public string 地址 = "";
        public string 邮政编码 = "";
        public string 电话 = "";
        public string 传真 = "";
        public string 乙方传真 = "";
        public string 顾问手机 = "";
        public string 顾问Email = "";
        /// <summary>
        /// 顾问费 and 顾问费小写 are independent strings, and the class does no conversion between them, so
        /// the caller must set both.
        /// </summary>
        public string 顾问费 = "";
        public string 顾问费小写 = "";
        public string 多少天内支付 = "";
        public string 甲方底部 = "";
        public string 法定授权代表 = "";
        public string 承办律师 = "";
        /// <summary>
        /// The signing date is held as three separate strings, so the caller splits a date into
        /// year, month and day before filling.
        /// </summary>
        public string 签约时间年 = "";
        public string 签约时间月 = "";
        public string 签约时间日 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 常年法律顾问合同政府
    {
        #region 数据库定义字段
        /// <summary>
        /// These are the same twenty fields in the same order as 常年法律顾问合同企业. The two classes share
        /// no base type, so a field added to one does not appear in the other.
        /// </summary>
        public string 年份 = "";
        public string 顾字第几号 = "";
        public string 甲方 = "";
        public string 法定代表人 = "";
        public string 地址 = "";
        public string 邮政编码 = "";
        public string 电话 = "";
        public string 传真 = "";
        public string 乙方传真 = "";
        public string 顾问手机 = "";
        public string 顾问Email = "";
        public string 顾问费 = "";
        public string 顾问费小写 = "";
        public string 多少天内支付 = "";
        public string 甲方底部 = "";
        public string 法定授权代表 = "";
        public string 承办律师 = "";
        public string 签约时间年 = "";
        public string 签约时间月 = "";
        public string 签约时间日 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 行政诉讼委托代理合同
    {
        /// <summary>
        /// 判断是否含有代理事项
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsHaveDLSX(string str)
        {
            // Returns false at once when 委托代理事项 is null or empty, so the split below never runs on
            // it.
            if (string.IsNullOrEmpty(this.委托代理事项)) return false;
            // Splits only on commas and drops empty pieces. For "A,,B" the pieces are "A" and "B",
            // and a piece such as " B" keeps its space, so it does not equal "B".
            string[] arr = this.委托代理事项.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in arr)
            {
                // == on strings is an exact, case-sensitive ordinal comparison, and the first
                // equal piece ends the search with true.
                if (item == str) return true;
            }
            // Reached when no piece equals str, including when str itself contains a comma,
            // because no single piece can contain one.
            return false;
        }

        /// <summary>
        /// 判断是否含有代理权限
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsHaveDLQX(string str)
        {
            // Applies the same guard, split and exact comparison as IsHaveDLSX, but to 委托代理权限.
            if (string.IsNullOrEmpty(this.委托代理权限)) return false;
            // For 委托代理权限 = "X,Y", IsHaveDLQX("Y") gets the pieces "X" and "Y" and returns true on
            // the second, while IsHaveDLQX("X,Y") returns false.
            string[] arr = this.委托代理权限.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in arr)
            {
                if (item == str) return true;
            }
            return false;
        }

        #region 数据库定义字段
        public string 甲方 = "";
        public string 法定代表人 = "";
        public string 身份证号 = "";
        public string 地址 = "";
        public string 邮编 = "";
        public string 电话 = "";
        public string 传真 = "";
        public string 案由 = "";
        /// <summary>
        /// 委托代理事项 and 委托代理权限 hold comma-separated lists, which IsHaveDLSX and IsHaveDLQX search.
        /// </summary>
        public string 委托代理事项 = "";
        public string 委托代理权限 = "";
        public string 乙方指派律师 = "";
        public string 代理费 = "";
        public string 代理费小写 = "";
        public string 多少天内支付 = "";
        public string 逾期多少天 = "";
        public string 底部甲方 = "";
        public string 底部代表人 = "";
        public string 承办律师 = "";
        public string 签约时间年 = "";
        public string 签约时间月 = "";
        public string 签约时间日 = "";
        public string 签约地点 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 律师见证委托合同
    {
        #region 数据库定义字段
        /// <summary>
        /// The signing date is kept separately for 甲方 and 乙方, and each one is split into year,
        /// month and day strings.
        /// </summary>
        public string 甲方 = "";
        public string 法定代表人 = "";
        public string 地址 = "";
        public string 联系电话 = "";
        public string 乙方负责人 = "";
        public string 职务 = "";
        public string 案由 = "";
        public string 见证事项 = "";
        public string 见证目的 = "";
        public string 承办律师 = "";
        public string 指派律师 = "";
        public string 服务费 = "";
        public string 服务费小写 = "";
        public string 底部甲方 = "";
        public string 底部甲方法定代表人 = "";
        public string 甲方签约时间年 = "";
        public string 甲方签约时间月 = "";
        public string 甲方签约时间日 = "";
        public string 底部乙方 = "";
        public string 底部乙方法定代表人 = "";
        public string 乙方签约时间年 = "";
        public string 乙方签约时间月 = "";
        public string 乙方签约时间日 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 行政诉讼授权委托书
    {
        #region 数据库定义字段
        /// <summary>
        /// The period is held as year, month and day strings plus 委托期限止 as a separate string, and
        /// nothing here checks that they form a valid date.
        /// </summary>
        public string 委托单位 = "";
        public string 地址 = "";
        public string 法定代表人 = "";
        public string 案由 = "";
        public string 代理人 = "";
        public string 委托期限年 = "";
        public string 委托期限月 = "";
        public string 委托期限日 = "";
        public string 委托期限止 = "";
        public string 底部委托单位 = "";
        public string 签约时间年 = "";
        public string 签约时间月 = "";
        public string 签约时间日 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 刑事案件委托协议
    {
        /// <summary>
        /// 判断是否含有委托阶段
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsHaveWTJD(string str)
        {
            // Applies the same null-or-empty guard, comma split and exact match as the checks on
            // 行政诉讼委托代理合同, over 委托阶段.
            if (string.IsNullOrEmpty(this.委托阶段)) return false;
            string[] arr = this.委托阶段.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in arr)
            {
                if (item == str) return true;
            }
            return false;
        }

        #region 数据库定义字段
        public string 甲方 = "";
        public string 身份证号码 = "";
        public string 电话 = "";
        public string 地址 = "";
        public string 乙方负责人 = "";
        public string 负责人职务 = "";
        public string 被告人 = "";
        public string 涉嫌罪名 = "";
        public string 侦查机关 = "";
        public string 案件阶段 = "";
        public string 甲被关系 = "";
        public string 指派律师 = "";
        public string 案由 = "";
        /// <summary>
        /// 委托阶段 is the comma-separated list that IsHaveWTJD searches.
        /// </summary>
        public string 委托阶段 = "";
        public string 律师联系方式 = "";
        public string 甲方联系人 = "";
        public string 甲方联系人联系方式 = "";
        /// <summary>
        /// The fee fields for each way of charging sit side by side, and nothing here ties 收费方式 to
        /// the fields that should be filled.
        /// </summary>
        public string 收费方式 = "";
        public string 一次性律师费 = "";
        public string 侦查阶段律师费 = "";
        public string 审查起诉阶段律师费 = "";
        public string 一审阶段律师费 = "";
        public string 二审阶段律师费 = "";
        public string 多少元每小时 = "";
        public string 律师工作时间 = "";
        public string 律师费 = "";
        public string 第三方费用承担人 = "";
        public string 工作费 = "";
        public string 底部甲方 = "";
        public string 底部甲方代表人 = "";
        public string 甲方签约时间年 = "";
        public string 甲方签约时间月 = "";
        public string 甲方签约时间日 = "";
        public string 底部乙方代表人 = "";
        public string 乙方签约时间年 = "";
        public string 乙方签约时间月 = "";
        public string 乙方签约时间日 = "";
        public string 签约地点 = "";
        #endregion
    }

    /// <summary>
    /// 文书填空时实体
    /// </summary>
    public class 专项法律服务协议
    {
        #region 数据库定义字段
        /// <summary>
        /// Like the other fill classes, every field is a plain string that defaults to empty, with
        /// no validation or formatting.
        /// </summary>
        public string 甲方 = "";
        public string 法定代表人 = "";
        public string 地址 = "";
        public string 联系电话 = "";
        public string 负责人 = "";
        public string 职务 = "";
        public string 案由 = "";
        public string 指派律师 = "";
        public string 律师费 = "";
        public string 律师费小写 = "";
        public string 底部甲方 = "";
        public string 底部甲方法定代表人 = "";
        public string 甲方签约时间年 = "";
        public string 甲方签约时间月 = "";
        public string 甲方签约时间日 = "";
        public string 底部乙方 = "";
        public string 底部乙方法定代表人 = "";
        public string 乙方签约时间年 = "";
        public string 乙方签约时间月 = "";
        public string 乙方签约时间日 = "";
        public string 目标公司名称 = "";
        public string 住所地 = "";
        public string 组织机构代码 = "";
        #endregion
    }
}
