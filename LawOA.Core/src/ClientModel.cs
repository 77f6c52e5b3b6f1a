/*
 * Maps the Client table of parties through SqlSugar. cid is generated by the database. Every
 * string column starts as an empty string, so a client saved with only a name writes empty text,
 * not null, into the other text columns.
 */
using SqlSugar;
using System;

namespace LawOA.Core
{
    /// <summary>
    /// 当事人单位
    /// 自增属性标记: [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    /// </summary>
    [SugarTable("Client")]
    public class ClientModel
    {
        /// <summary>
        /// cid is an identity column, so it is assigned on insert rather than by the caller.
        /// </summary>
        private int _cid;
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int cid { get => _cid; set => _cid = value; }
        private string _clientname = "";
        /// <summary>
        /// 当事人名称
        /// </summary>
        public string clientname { get => _clientname; set => _clientname = value; }
        private string _clientlinkman = "";
        /// <summary>
        /// 当事人联系人
        /// </summary>
        public string clientlinkman { get => _clientlinkman; set => _clientlinkman = value; }
        private string _legalrepresentative = "";
        /// <summary>
        /// 法定代表人
        /// </summary>
        public string legalrepresentative { get => _legalrepresentative; set => _legalrepresentative = value; }
        private string _address = "";
        /// <summary>
        /// 当事人地址
        /// </summary>
        public string address { get => _address; set => _address = value; }
        private string _tel = "";
        /// <summary>
        /// 固定电话
        /// </summary>
        public string tel { get => _tel; set => _tel = value; }
        /// <summary>
        /// The legal representative and the contact person each have their own mobile field,
        /// separate from the fixed-line tel.
        /// </summary>
        private string _mobilelegalrepresentative = "";
        /// <summary>
        /// 法定代表人手机
        /// </summary>
        public string mobilelegalrepresentative { get => _mobilelegalrepresentative; set => _mobilelegalrepresentative = value; }
        private string _mobilelinkman = "";
        /// <summary>
        /// 联系人手机
        /// </summary>
        public string mobilelinkman { get => _mobilelinkman; set => _mobilelinkman = value; }
        private string _fax = "";
        /// <summary>
        /// 传真
        /// </summary>
        public string fax { get => _fax; set => _fax = value; }
        /// <summary>
        /// email is a plain string, and the model does not check its format.
        /// </summary>
        private string _email = "";
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string email { get => _email; set => _email = value; }
        /// <summary>
        /// starttime and createtime both take DateTime.Now when the object is constructed. A model
        /// built long before it is saved keeps that earlier time unless the caller overwrites it.
        /// </summary>
        private DateTime _starttime = DateTime.Now;
        /// <summary>
        /// 合作开始时间
        /// </summary>
        public DateTime starttime { get => _starttime; set => _starttime = value; }
        /// <summary>
        /// creator is stored as free text, not as a numeric id.
        /// </summary>
        private string _creator = "";
        /// <summary>
        /// 录入人
        /// </summary>
        public string creator { get => _creator; set => _creator = value; }
        private DateTime _createtime = DateTime.Now;
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime createtime { get => _createtime; set => _createtime = value; }
        /// <summary>
        /// remark, like the other text fields, defaults to empty rather than null.
        /// </summary>
        private string _remark = "";
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get => _remark; set => _remark = value; }
    }
}
