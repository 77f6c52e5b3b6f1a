/*
 * Maps one row of the Seal table through SqlSugar attributes, with plain properties over fields
 * that carry defaults.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("Seal")]
    public class SealModel
    {
        private int _sid; 
        /// <summary>
        /// sid is an identity column generated by the database, so callers need not set it on
        /// insert.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int sid
        {
            set {_sid = value;}
            get {return _sid;}
        }
        private int _applicantlawyerid; 
        public int applicantlawyerid
        {
            set {_applicantlawyerid = value;}
            get {return _applicantlawyerid;}
        }
        private DateTime _createtime = DateTime.Now;
        public DateTime createtime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        private int _approverid; 
        public int approverid
        {
            set {_approverid = value;}
            get {return _approverid;}
        }
        /// <summary>
        /// approvedtime defaults to construction time rather than MinDateTime, so it holds a value
        /// even before any approval; approval state is kept in approved.
        /// </summary>
        private DateTime _approvedtime = DateTime.Now;
        public DateTime approvedtime
        {
            set { _approvedtime = value; }
            get { return _approvedtime; }
        }
        private string _title = "";
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        private string _remark = "";
        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        private int _approved; 
        public int approved
        {
            set {_approved = value;}
            get {return _approved;}
        }
        private bool _hasreminded;
        public bool hasReminded
        {
            get { return _hasreminded; }
            set { _hasreminded = value; }
        }
        private string _approvecomment = "";
        public string approvecomment
        {
            set { _approvecomment = value; }
            get { return _approvecomment; }
        }
        /// <summary>
        /// An auto-property, unlike the fields above, and it also defaults to an empty string.
        /// </summary>
        public string sealcate { get; set; } = "";
    }
}
