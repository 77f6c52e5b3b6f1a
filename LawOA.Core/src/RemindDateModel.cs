/*
 * Maps one row of the RemindDate table through SqlSugar attributes, with each property wrapping a
 * backing field.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    [SugarTable("RemindDate")]
    public class RemindDateModel
    {
        private int _cid; 
        /// <summary>
        /// cid is the key but is not generated by the database, so the caller must set it before
        /// insert.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public int cid
        {
            set {_cid = value;}
            get {return _cid;}
        }
        private int _catid; 
        public int catid
        {
            set {_catid = value;}
            get {return _catid;}
        }
        /// <summary>
        /// Every date starts at UtilHelper.MinDateTime, the value DocTplBasePage also treats as an
        /// unset date, so a new model reads as having no dates filled in.
        /// </summary>
        private DateTime _flgwendtime = UtilHelper.MinDateTime;
        public DateTime flgwendtime
        {
            set { _flgwendtime = value; }
            get { return _flgwendtime; }
        }
        private DateTime _blockdepositsenddate = UtilHelper.MinDateTime;
        public DateTime blockdepositsenddate
        {
            set { _blockdepositsenddate = value; }
            get { return _blockdepositsenddate; }
        }
        private DateTime _datexuanpan = UtilHelper.MinDateTime;
        public DateTime datexuanpan
        {
            set { _datexuanpan = value; }
            get { return _datexuanpan; }
        }
        private DateTime _lingqupanjuedate = UtilHelper.MinDateTime;
        public DateTime lingqupanjuedate
        {
            set { _lingqupanjuedate = value; }
            get { return _lingqupanjuedate; }
        }
        private DateTime _lingqucaidingdate = UtilHelper.MinDateTime;
        public DateTime lingqucaidingdate
        {
            set { _lingqucaidingdate = value; }
            get { return _lingqucaidingdate; }
        }
        private DateTime _datekaiting = UtilHelper.MinDateTime;
        public DateTime datekaiting
        {
            set { _datekaiting = value; }
            get { return _datekaiting; }
        }
        private DateTime _datejuzheng = UtilHelper.MinDateTime;
        public DateTime datejuzheng
        {
            set { _datejuzheng = value; }
            get { return _datejuzheng; }
        }
    }
}
