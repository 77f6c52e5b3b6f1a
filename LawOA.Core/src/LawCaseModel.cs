/*
 * Plain data holders for law case records. Six detail classes carry per-kind case fields and have
 * no mapping attributes, while LawCaseModel and LawyerModel are bound by SqlSugar attributes to
 * the LawCase and Lawyer tables, each with an identity key. Every property hands its value
 * straight to one field, so nothing is validated, trimmed or derived on get or set. Defaults come
 * from field initializers: strings start empty, ints at zero, most DateTime values at
 * UtilHelper.MinDateTime, and the time fields of the two table classes at DateTime.Now when the
 * object is built. The detail classes share no base type, so a name such as dateshouan or lvshifei
 * is declared again in each class that carries it.
 */
using System;
using SqlSugar;

namespace LawOA.Core
{
    /// <summary>
    /// Detail holder whose court fields (fayuancaseno, the juzheng, kaiting and caipan dates, judge
    /// and clerk names, document file strings) sit next to three freeze or seizure groups. It is
    /// the only detail class with a second detainrealty group and an explicit constructor. It has
    /// no modeofpayment or fxdllsfjfbz, unlike LawCaseMsModel, so code copying values between the
    /// two must skip those members.
    /// </summary>
    public class LawCaseXzModel
    {
        /// <summary>
        /// Each string property reads and writes its own underscore field with no checks; assigning
        /// null stores null and replaces the empty-string default that the field initializer gave
        /// it.
        /// </summary>
        public string opposingpartylinkman { get { return _opposingpartylinkman; } set { _opposingpartylinkman = value; } }
        public string opposingpartylinktel { get { return _opposingpartylinktel; } set { _opposingpartylinktel = value; } }
        public string fayuancaseno { get { return _fayuancaseno; } set { _fayuancaseno = value; } }
        public string stagedesc { get { return _stagedesc; } set { _stagedesc = value; } }
        public string stageremark { get { return _stageremark; } set { _stageremark = value; } }
        public string clientrole { get { return _clientrole; } set { _clientrole = value; } }
        /// <summary>
        /// DateTime is a value type, so these can never be null; a date nobody assigned reads back
        /// as UtilHelper.MinDateTime, and callers test for that value rather than for null.
        /// </summary>
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public DateTime datelian { get { return _datelian; } set { _datelian = value; } }
        public DateTime datejuzheng { get { return _datejuzheng; } set { _datejuzheng = value; } }
        public DateTime datekaiting { get { return _datekaiting; } set { _datekaiting = value; } }
        public DateTime datecaipan { get { return _datecaipan; } set { _datecaipan = value; } }
        public DateTime datejiean { get { return _datejiean; } set { _datejiean = value; } }
        public DateTime lingqupanjuedate { get { return _lingqupanjuedate; } set { _lingqupanjuedate = value; } }
        public DateTime lingqucaidingdate { get { return _lingqucaidingdate; } set { _lingqucaidingdate = value; } }
        /// <summary>
        /// blockdeposits, detainmovable and detainrealty each come with their own start and end
        /// dates. The class does not check that an end date follows its start date, and it does not
        /// check that a date is set when its string is.
        /// </summary>
        public string blockdeposits { get { return _blockdeposits; } set { _blockdeposits = value; } }
        public DateTime blockdepositsstartdate { get { return _blockdepositsstartdate; } set { _blockdepositsstartdate = value; } }
        public DateTime blockdepositsenddate { get { return _blockdepositsenddate; } set { _blockdepositsenddate = value; } }
        public string detainmovable { get { return _detainmovable; } set { _detainmovable = value; } }
        public DateTime detainmovablestartdate { get { return _detainmovablestartdate; } set { _detainmovablestartdate = value; } }
        public DateTime detainmovableenddate { get { return _detainmovableenddate; } set { _detainmovableenddate = value; } }
        public string detainrealty { get { return _detainrealty; } set { _detainrealty = value; } }
        public DateTime detainrealtystartdate { get { return _detainrealtystartdate; } set { _detainrealtystartdate = value; } }
        public DateTime detainrealtyenddate { get { return _detainrealtyenddate; } set { _detainrealtyenddate = value; } }
        /// <summary>
        /// biaodie, lvshifei and bananfei are int, so they hold whole numbers only. A value such as
        /// 1234.5 must be rounded or truncated by the caller before it is stored, and nothing here
        /// rejects a negative amount.
        /// </summary>
        public int biaodie { get { return _biaodie; } set { _biaodie = value; } }
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string zhubanfaguan { get { return _zhubanfaguan; } set { _zhubanfaguan = value; } }
        public string yitingchengyuan { get { return _yitingchengyuan; } set { _yitingchengyuan = value; } }
        public string shujiyuan { get { return _shujiyuan; } set { _shujiyuan = value; } }
        public string qisushufile { get { return _qisushufile; } set { _qisushufile = value; } }
        public string dailicifile { get { return _dailicifile; } set { _dailicifile = value; } }
        public string otherlawfile { get { return _otherlawfile; } set { _otherlawfile = value; } }

        /// <summary>
        /// Backing fields run their initializers in textual order before the constructor body. A
        /// fresh instance therefore never holds null strings; every string holds "" until something
        /// assigns it.
        /// </summary>
        private string _opposingpartylinkman = "";
        private string _opposingpartylinktel = "";
        private string _fayuancaseno = "";
        private string _stagedesc = "";
        private string _stageremark = "";
        private string _clientrole = "";
        /// <summary>
        /// Every date in this class starts at UtilHelper.MinDateTime instead of default(DateTime),
        /// so the two must not be treated as the same "unset" marker when comparing.
        /// </summary>
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private DateTime _datelian = UtilHelper.MinDateTime;
        private DateTime _datejuzheng = UtilHelper.MinDateTime;
        private DateTime _datekaiting = UtilHelper.MinDateTime;
        private DateTime _datecaipan = UtilHelper.MinDateTime;
        private DateTime _datejiean = UtilHelper.MinDateTime;
        private DateTime _lingqupanjuedate = UtilHelper.MinDateTime;
        private DateTime _lingqucaidingdate = UtilHelper.MinDateTime;
        private string _blockdeposits = "";
        private DateTime _blockdepositsstartdate = UtilHelper.MinDateTime;
        private DateTime _blockdepositsenddate = UtilHelper.MinDateTime;
        private string _detainmovable = "";
        private DateTime _detainmovablestartdate = UtilHelper.MinDateTime;
        private DateTime _detainmovableenddate = UtilHelper.MinDateTime;
        private string _detainrealty = "";
        private DateTime _detainrealtystartdate = UtilHelper.MinDateTime;
        private DateTime _detainrealtyenddate = UtilHelper.MinDateTime;
        /// <summary>
        /// Zero is the starting amount for all three int fields, so a stored 0 cannot be told apart
        /// from an amount that was never entered.
        /// </summary>
        private int _biaodie = 0;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _zhubanfaguan = "";
        private string _yitingchengyuan = "";
        private string _shujiyuan = "";
        private string _qisushufile = "";
        private string _dailicifile = "";
        private string _otherlawfile = "";

        /// <summary>
        /// The second realty group uses auto-properties with initializers instead of explicit
        /// backing fields. It starts the same way as the first group: an empty string and two
        /// UtilHelper.MinDateTime dates.
        /// </summary>
        public string detainrealty2 { get; set; } = "";
        public DateTime detainrealty2startdate { get; set; } = UtilHelper.MinDateTime;
        public DateTime detainrealty2enddate { get; set; } = UtilHelper.MinDateTime;

        /// <summary>
        /// The empty body adds nothing; all defaults are already set by the field and property
        /// initializers, which run before it.
        /// </summary>
        public LawCaseXzModel()
        {
        }
    }

    /// <summary>
    /// Detail holder with the public-prosecution party and person, the entrusting person and their
    /// relation, and the datexuanpan date. It has no biaodie and no freeze or seizure groups. Its
    /// court-staff names and four document strings follow the same empty-string default as the
    /// other classes.
    /// </summary>
    public class LawCaseXsModel
    {
        /// <summary>
        /// Each property passes its value straight to the matching underscore field below, with no
        /// validation or conversion.
        /// </summary>
        public string gongshuparty { get { return _gongshuparty; } set { _gongshuparty = value; } }
        public string gongshuman { get { return _gongshuman; } set { _gongshuman = value; } }
        public string fayuancaseno { get { return _fayuancaseno; } set { _fayuancaseno = value; } }
        public string stagedesc { get { return _stagedesc; } set { _stagedesc = value; } }
        public string clientrole { get { return _clientrole; } set { _clientrole = value; } }
        public string weituoren { get { return _weituoren; } set { _weituoren = value; } }
        public string weituorenguanxi { get { return _weituorenguanxi; } set { _weituorenguanxi = value; } }
        public string flyzjigou { get { return _flyzjigou; } set { _flyzjigou = value; } }
        /// <summary>
        /// Four dates only (shouan, kaiting, xuanpan, jiean), each starting at
        /// UtilHelper.MinDateTime until assigned.
        /// </summary>
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public DateTime datekaiting { get { return _datekaiting; } set { _datekaiting = value; } }
        public DateTime datexuanpan { get { return _datexuanpan; } set { _datexuanpan = value; } }
        public DateTime datejiean { get { return _datejiean; } set { _datejiean = value; } }
        /// <summary>
        /// As in every detail class here, lvshifei, bananfei and unpaidreason travel together. For
        /// example, an instance built with new and given only lvshifei = 5000 still reports
        /// bananfei as 0 and unpaidreason as "".
        /// </summary>
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string zhubanfaguan { get { return _zhubanfaguan; } set { _zhubanfaguan = value; } }
        public string yitingchengyuan { get { return _yitingchengyuan; } set { _yitingchengyuan = value; } }
        public string shujiyuan { get { return _shujiyuan; } set { _shujiyuan = value; } }
        public string dabianzhuang { get { return _dabianzhuang; } set { _dabianzhuang = value; } }
        public string falvyijianshu { get { return _falvyijianshu; } set { _falvyijianshu = value; } }
        public string bianhuci { get { return _bianhuci; } set { _bianhuci = value; } }
        public string otherlawfile { get { return _otherlawfile; } set { _otherlawfile = value; } }

        /// <summary>
        /// Strings start empty, so a caller reading gongshuparty or weituoren on a new instance
        /// gets "" rather than null.
        /// </summary>
        private string _gongshuparty = "";
        private string _gongshuman = "";
        private string _fayuancaseno = "";
        private string _stagedesc = "";
        private string _clientrole = "";
        private string _weituoren = "";
        private string _weituorenguanxi = "";
        private string _flyzjigou = "";
        /// <summary>
        /// Each date field starts at UtilHelper.MinDateTime; as a value type it can never be null.
        /// </summary>
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private DateTime _datekaiting = UtilHelper.MinDateTime;
        private DateTime _datexuanpan = UtilHelper.MinDateTime;
        private DateTime _datejiean = UtilHelper.MinDateTime;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _zhubanfaguan = "";
        private string _yitingchengyuan = "";
        private string _shujiyuan = "";
        private string _dabianzhuang = "";
        private string _falvyijianshu = "";
        private string _bianhuci = "";
        private string _otherlawfile = "";
    }

    /// <summary>
    /// Detail holder that repeats the three freeze or seizure groups from LawCaseXzModel. It adds
    /// datetingzheng, the int modeofpayment, the string fxdllsfjfbz and a free-form remark. It has
    /// no stage, court-filing or document-file fields.
    /// </summary>
    public class LawCaseZxModel
    {
        public string opposingpartylinkman { get { return _opposingpartylinkman; } set { _opposingpartylinkman = value; } }
        public string opposingpartylinktel { get { return _opposingpartylinktel; } set { _opposingpartylinktel = value; } }
        /// <summary>
        /// Pass-through properties; fayuancaseno is kept as a free string, so any format or an
        /// empty value is accepted.
        /// </summary>
        public string fayuancaseno { get { return _fayuancaseno; } set { _fayuancaseno = value; } }
        public string clientrole { get { return _clientrole; } set { _clientrole = value; } }
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public DateTime datelian { get { return _datelian; } set { _datelian = value; } }
        public DateTime datetingzheng { get { return _datetingzheng; } set { _datetingzheng = value; } }
        public DateTime datejiean { get { return _datejiean; } set { _datejiean = value; } }
        /// <summary>
        /// Same shape as the groups in LawCaseXzModel: a string plus a start and an end DateTime,
        /// none checked against the others.
        /// </summary>
        public string blockdeposits { get { return _blockdeposits; } set { _blockdeposits = value; } }
        public DateTime blockdepositsstartdate { get { return _blockdepositsstartdate; } set { _blockdepositsstartdate = value; } }
        public DateTime blockdepositsenddate { get { return _blockdepositsenddate; } set { _blockdepositsenddate = value; } }
        public string detainmovable { get { return _detainmovable; } set { _detainmovable = value; } }
        public DateTime detainmovablestartdate { get { return _detainmovablestartdate; } set { _detainmovablestartdate = value; } }
        public DateTime detainmovableenddate { get { return _detainmovableenddate; } set { _detainmovableenddate = value; } }
        public string detainrealty { get { return _detainrealty; } set { _detainrealty = value; } }
        public DateTime detainrealtystartdate { get { return _detainrealtystartdate; } set { _detainrealtystartdate = value; } }
        public DateTime detainrealtyenddate { get { return _detainrealtyenddate; } set { _detainrealtyenddate = value; } }
        /// <summary>
        /// modeofpayment is a plain int that starts at 0. Nothing in this class limits it to a set
        /// of values, so the meaning of each number lives in whatever code reads it.
        /// </summary>
        public int modeofpayment { get { return _modeofpayment; } set { _modeofpayment = value; } }
        public int biaodie { get { return _biaodie; } set { _biaodie = value; } }
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string fxdllsfjfbz { get { return _fxdllsfjfbz; } set { _fxdllsfjfbz = value; } }
        public string zhubanfaguan { get { return _zhubanfaguan; } set { _zhubanfaguan = value; } }
        public string yitingchengyuan { get { return _yitingchengyuan; } set { _yitingchengyuan = value; } }
        public string shujiyuan { get { return _shujiyuan; } set { _shujiyuan = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }

        /// <summary>
        /// Field initializers give the usual defaults: "" for text, UtilHelper.MinDateTime for
        /// dates, 0 for the four ints.
        /// </summary>
        private string _opposingpartylinkman = "";
        private string _opposingpartylinktel = "";
        private string _fayuancaseno = "";
        private string _clientrole = "";
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private DateTime _datelian = UtilHelper.MinDateTime;
        private DateTime _datetingzheng = UtilHelper.MinDateTime;
        private DateTime _datejiean = UtilHelper.MinDateTime;
        private string _blockdeposits = "";
        private DateTime _blockdepositsstartdate = UtilHelper.MinDateTime;
        private DateTime _blockdepositsenddate = UtilHelper.MinDateTime;
        private string _detainmovable = "";
        private DateTime _detainmovablestartdate = UtilHelper.MinDateTime;
        private DateTime _detainmovableenddate = UtilHelper.MinDateTime;
        private string _detainrealty = "";
        private DateTime _detainrealtystartdate = UtilHelper.MinDateTime;
        private DateTime _detainrealtyenddate = UtilHelper.MinDateTime;
        /// <summary>
        /// The four int fields (modeofpayment, biaodie, lvshifei, bananfei) all start at zero.
        /// </summary>
        private int _modeofpayment = 0;
        private int _biaodie = 0;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _fxdllsfjfbz = "";
        private string _zhubanfaguan = "";
        private string _yitingchengyuan = "";
        private string _shujiyuan = "";
        private string _remark = "";
    }

    /// <summary>
    /// Smallest case-detail holder with dates: one contact string, the shouan and jiean dates, the
    /// two fee ints, unpaidreason, three court-staff names and remarkfile. It has no court number
    /// and no biaodie.
    /// </summary>
    public class LawCaseZxflfwModel
    {
        /// <summary>
        /// Pass-through properties; nothing ties datejiean to be later than dateshouan.
        /// </summary>
        public string lianxiren { get { return _lianxiren; } set { _lianxiren = value; } }
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public DateTime datejiean { get { return _datejiean; } set { _datejiean = value; } }
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string zhubanfaguan { get { return _zhubanfaguan; } set { _zhubanfaguan = value; } }
        public string yitingchengyuan { get { return _yitingchengyuan; } set { _yitingchengyuan = value; } }
        public string shujiyuan { get { return _shujiyuan; } set { _shujiyuan = value; } }
        public string remarkfile { get { return _remarkfile; } set { _remarkfile = value; } }

        /// <summary>
        /// Defaults match the other detail classes: empty strings, UtilHelper.MinDateTime dates,
        /// zero ints.
        /// </summary>
        private string _lianxiren = "";
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private DateTime _datejiean = UtilHelper.MinDateTime;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _zhubanfaguan = "";
        private string _yitingchengyuan = "";
        private string _shujiyuan = "";
        private string _remarkfile = "";
    }

    /// <summary>
    /// Widest detail holder. It carries every LawCaseXzModel member except the detainrealty2 group,
    /// plus six stage strings, modeofpayment and fxdllsfjfbz. Like the others it has no base class,
    /// so shared members are declared again rather than inherited.
    /// </summary>
    public class LawCaseMsModel
    {
        public string opposingpartylinkman { get { return _opposingpartylinkman; } set { _opposingpartylinkman = value; } }
        public string opposingpartylinktel { get { return _opposingpartylinktel; } set { _opposingpartylinktel = value; } }
        public string fayuancaseno { get { return _fayuancaseno; } set { _fayuancaseno = value; } }
        public string stagedesc { get { return _stagedesc; } set { _stagedesc = value; } }
        /// <summary>
        /// The six stage*sm strings sit beside stagedesc and stageremark as separate free-text
        /// values; nothing here keeps them consistent with one another or with stagedesc.
        /// </summary>
        public string stageyishensm { get { return _stageyishensm; } set { _stageyishensm = value; } }
        public string stageershensm { get { return _stageershensm; } set { _stageershensm = value; } }
        public string stagezaishensm { get { return _stagezaishensm; } set { _stagezaishensm = value; } }
        public string stageldrszcsm { get { return _stageldrszcsm; } set { _stageldrszcsm = value; } }
        public string stagesssm { get { return _stagesssm; } set { _stagesssm = value; } }
        public string stagezxsm { get { return _stagezxsm; } set { _stagezxsm = value; } }
        public string stageremark { get { return _stageremark; } set { _stageremark = value; } }
        public string clientrole { get { return _clientrole; } set { _clientrole = value; } }
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public DateTime datelian { get { return _datelian; } set { _datelian = value; } }
        public DateTime datejuzheng { get { return _datejuzheng; } set { _datejuzheng = value; } }
        public DateTime datekaiting { get { return _datekaiting; } set { _datekaiting = value; } }
        public DateTime datecaipan { get { return _datecaipan; } set { _datecaipan = value; } }
        public DateTime lingqupanjuedate { get { return _lingqupanjuedate; } set { _lingqupanjuedate = value; } }
        public DateTime lingqucaidingdate { get { return _lingqucaidingdate; } set { _lingqucaidingdate = value; } }
        public DateTime datejiean { get { return _datejiean; } set { _datejiean = value; } }
        /// <summary>
        /// The three freeze or seizure groups mirror those in LawCaseXzModel and LawCaseZxModel;
        /// each is a string with a start and an end date, none cross-checked.
        /// </summary>
        public string blockdeposits { get { return _blockdeposits; } set { _blockdeposits = value; } }
        public DateTime blockdepositsstartdate { get { return _blockdepositsstartdate; } set { _blockdepositsstartdate = value; } }
        public DateTime blockdepositsenddate { get { return _blockdepositsenddate; } set { _blockdepositsenddate = value; } }
        public string detainmovable { get { return _detainmovable; } set { _detainmovable = value; } }
        public DateTime detainmovablestartdate { get { return _detainmovablestartdate; } set { _detainmovablestartdate = value; } }
        public DateTime detainmovableenddate { get { return _detainmovableenddate; } set { _detainmovableenddate = value; } }
        public string detainrealty { get { return _detainrealty; } set { _detainrealty = value; } }
        public DateTime detainrealtystartdate { get { return _detainrealtystartdate; } set { _detainrealtystartdate = value; } }
        public DateTime detainrealtyenddate { get { return _detainrealtyenddate; } set { _detainrealtyenddate = value; } }
        /// <summary>
        /// modeofpayment and fxdllsfjfbz appear here and in LawCaseZxModel, but not in
        /// LawCaseXzModel.
        /// </summary>
        public int modeofpayment { get { return _modeofpayment; } set { _modeofpayment = value; } }
        public int biaodie { get { return _biaodie; } set { _biaodie = value; } }
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string fxdllsfjfbz { get { return _fxdllsfjfbz; } set { _fxdllsfjfbz = value; } }
        public string zhubanfaguan { get { return _zhubanfaguan; } set { _zhubanfaguan = value; } }
        public string yitingchengyuan { get { return _yitingchengyuan; } set { _yitingchengyuan = value; } }
        public string shujiyuan { get { return _shujiyuan; } set { _shujiyuan = value; } }
        public string qisushufile { get { return _qisushufile; } set { _qisushufile = value; } }
        public string dailicifile { get { return _dailicifile; } set { _dailicifile = value; } }
        public string otherlawfile { get { return _otherlawfile; } set { _otherlawfile = value; } }

        /// <summary>
        /// Each backing field starts at "", UtilHelper.MinDateTime or 0 according to its type, so a
        /// new instance never holds a null string.
        /// </summary>
        private string _opposingpartylinkman = "";
        private string _opposingpartylinktel = "";
        private string _fayuancaseno = "";
        private string _stagedesc = "";
        private string _stageyishensm = "";
        private string _stageershensm = "";
        private string _stagezaishensm = "";
        private string _stageldrszcsm = "";
        private string _stagesssm = "";
        private string _stagezxsm = "";
        private string _stageremark = "";
        private string _clientrole = "";
        /// <summary>
        /// Eight case dates start at UtilHelper.MinDateTime; the lingqu dates are declared before
        /// datejiean here, which matters only to code that walks fields in declaration order.
        /// </summary>
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private DateTime _datelian = UtilHelper.MinDateTime;
        private DateTime _datejuzheng = UtilHelper.MinDateTime;
        private DateTime _datekaiting = UtilHelper.MinDateTime;
        private DateTime _datecaipan = UtilHelper.MinDateTime;
        private DateTime _lingqupanjuedate = UtilHelper.MinDateTime;
        private DateTime _lingqucaidingdate = UtilHelper.MinDateTime;
        private DateTime _datejiean = UtilHelper.MinDateTime;
        private string _blockdeposits = "";
        private DateTime _blockdepositsstartdate = UtilHelper.MinDateTime;
        private DateTime _blockdepositsenddate = UtilHelper.MinDateTime;
        private string _detainmovable = "";
        private DateTime _detainmovablestartdate = UtilHelper.MinDateTime;
        private DateTime _detainmovableenddate = UtilHelper.MinDateTime;
        private string _detainrealty = "";
        private DateTime _detainrealtystartdate = UtilHelper.MinDateTime;
        private DateTime _detainrealtyenddate = UtilHelper.MinDateTime;
        private int _modeofpayment = 0;
        private int _biaodie = 0;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _fxdllsfjfbz = "";
        private string _zhubanfaguan = "";
        private string _yitingchengyuan = "";
        private string _shujiyuan = "";
        private string _qisushufile = "";
        private string _dailicifile = "";
        private string _otherlawfile = "";
    }

    /// <summary>
    /// Minimal detail holder: one date, the three int amounts, unpaidreason and a remark. It
    /// carries no court or party fields at all.
    /// </summary>
    public class LawCaseQtModel
    {
        /// <summary>
        /// Pass-through properties; biaodie is present here but not in LawCaseXsModel or
        /// LawCaseZxflfwModel.
        /// </summary>
        public DateTime dateshouan { get { return _dateshouan; } set { _dateshouan = value; } }
        public int biaodie { get { return _biaodie; } set { _biaodie = value; } }
        public int lvshifei { get { return _lvshifei; } set { _lvshifei = value; } }
        public int bananfei { get { return _bananfei; } set { _bananfei = value; } }
        public string unpaidreason { get { return _unpaidreason; } set { _unpaidreason = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }

        /// <summary>
        /// Defaults: dateshouan at UtilHelper.MinDateTime, the ints at 0, the strings empty.
        /// </summary>
        private DateTime _dateshouan = UtilHelper.MinDateTime;
        private int _biaodie = 0;
        private int _lvshifei = 0;
        private int _bananfei = 0;
        private string _unpaidreason = "";
        private string _remark = "";
    }

    /// <summary>
    /// 律师案件
    /// </summary>
    [SugarTable("LawCase")]
    public class LawCaseModel
    {
        /// <summary>
        /// SqlSugar treats cid as the primary key and as a database-generated identity. It is left
        /// out of inserted columns, and a new object keeps 0 until a stored value is read back into
        /// it.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int cid { get { return _cid; } set { _cid = value; } }
        /// <summary>
        /// The text columns below are pass-through properties; each starts as "" from its backing
        /// field, so an insert of a fresh object writes empty strings rather than NULL.
        /// </summary>
        public string serialnumber { get { return _serialnumber; } set { _serialnumber = value; } }
        public string brief { get { return _brief; } set { _brief = value; } }
        public string summary { get { return _summary; } set { _summary = value; } }
        public string catabbr { get { return _catabbr; } set { _catabbr = value; } }
        /// <summary>
        /// catid, lawyerid, colawyerid, stateid and clientid are plain ints starting at 0. Nothing
        /// here checks them against other tables, so 0 is stored as-is when left unassigned.
        /// </summary>
        public int catid { get { return _catid; } set { _catid = value; } }
        public int lawyerid { get { return _lawyerid; } set { _lawyerid = value; } }
        public int colawyerid { get { return _colawyerid; } set { _colawyerid = value; } }
        public int stateid { get { return _stateid; } set { _stateid = value; } }
        public int clientid { get { return _clientid; } set { _clientid = value; } }
        public string clientname { get { return _clientname; } set { _clientname = value; } }
        public string opposingpartyname { get { return _opposingpartyname; } set { _opposingpartyname = value; } }
        /// <summary>
        /// dateguidang is the one date in this class that starts at UtilHelper.MinDateTime; the
        /// time fields below start at DateTime.Now.
        /// </summary>
        public DateTime dateguidang { get { return _dateguidang; } set { _dateguidang = value; } }
        /// <summary>
        /// approved is an int rather than a bool, so any integer can be stored; it starts at 0
        /// alongside approverid.
        /// </summary>
        public int approved { get { return _approved; } set { _approved = value; } }
        public int approverid { get { return _approverid; } set { _approverid = value; } }
        public DateTime approvedtime { get { return _approvedtime; } set { _approvedtime = value; } }
        public DateTime createtime { get { return _createtime; } set { _createtime = value; } }
        public DateTime lastmodifiedtime { get { return _lastmodifiedtime; } set { _lastmodifiedtime = value; } }
        public string approvecomment { get { return _approvecomment; } set { _approvecomment = value; } }
        /// <summary>
        /// extmodelxml is an ordinary string column starting as "". The class itself neither reads
        /// nor writes its contents; any parsing happens in code that uses it.
        /// </summary>
        public string extmodelxml { get { return _extmodelxml; } set { _extmodelxml = value; } }

        /// <summary>
        /// Backing fields for the LawCase columns; initializers run in the order written, before
        /// the constructor body.
        /// </summary>
        private int _cid = 0;
        private string _serialnumber = "";
        private string _brief = "";
        private string _summary = "";
        /// <summary>
        /// This field is public, so it can be set directly as well as through catabbr; both use the
        /// same storage, which starts as "A".
        /// </summary>
        public string _catabbr = "A";
        private int _catid = 0;
        private int _lawyerid = 0;
        private int _colawyerid = 0;
        private int _stateid = 0;
        private int _clientid = 0;
        /// <summary>
        /// Like _catabbr, this field is public and shares its storage with the clientname property;
        /// it starts empty.
        /// </summary>
        public string _clientname = "";
        private string _opposingpartyname = "";
        /// <summary>
        /// A new case gets UtilHelper.MinDateTime here, not the current time.
        /// </summary>
        private DateTime _dateguidang = UtilHelper.MinDateTime;
        private int _approved = 0;
        private int _approverid = 0;
        /// <summary>
        /// Each of these three initializers calls DateTime.Now separately, in order, so
        /// approvedtime, createtime and lastmodifiedtime hold local time and may differ by a few
        /// ticks. A value read back from the database replaces them, and code that stores the
        /// object unchanged writes its construction time.
        /// </summary>
        private DateTime _approvedtime = DateTime.Now;
        private DateTime _createtime = DateTime.Now;
        private DateTime _lastmodifiedtime = DateTime.Now;
        private string _approvecomment = "";
        private string _extmodelxml = "";

        /// <summary>
        /// The empty body adds nothing; all defaults come from the field initializers, which run
        /// first.
        /// </summary>
        public LawCaseModel()
        {
        }
    }

    /// <summary>
    /// Lawyer record mapped by SqlSugar to the Lawyer table. It holds login, identity, contact and
    /// work-period data, and every date field starts at the moment the object is built.
    /// </summary>
    [SugarTable("Lawyer")]
    public class LawyerModel
    {
        /// <summary>
        /// lid is the primary key and a database-generated identity, so SqlSugar leaves it out of
        /// inserts; a new object holds 0 until a stored value replaces it.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int lid { get { return _lid; } set { _lid = value; } }
        /// <summary>
        /// The text properties pass values straight to their fields, with no hashing, trimming or
        /// format checks applied here.
        /// </summary>
        public string username { get { return _username; } set { _username = value; } }
        public string userpassword { get { return _userpassword; } set { _userpassword = value; } }
        public string idcardno { get { return _idcardno; } set { _idcardno = value; } }
        public string qualificationid { get { return _qualificationid; } set { _qualificationid = value; } }
        public string certifiedid { get { return _certifiedid; } set { _certifiedid = value; } }
        public string address { get { return _address; } set { _address = value; } }
        /// <summary>
        /// userlevel is an int; its starting value comes from UserLevelType.Lawyer, and nothing
        /// here restricts which other values may be assigned.
        /// </summary>
        public int userlevel { get { return _userlevel; } set { _userlevel = value; } }
        /// <summary>
        /// leavepost starts false, so a newly built lawyer counts as in post until it is set.
        /// </summary>
        public bool leavepost { get { return _leavepost; } set { _leavepost = value; } }
        public string tel { get { return _tel; } set { _tel = value; } }
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        public string email { get { return _email; } set { _email = value; } }
        /// <summary>
        /// qywxid is an auto-property with an "" initializer. It behaves like the field-backed
        /// strings: empty on a new object, null only if null is assigned.
        /// </summary>
        public string qywxid { get; set; } = "";
        public string intro { get { return _intro; } set { _intro = value; } }
        /// <summary>
        /// starttime and endtime both default to construction time, and nothing here checks that
        /// endtime falls on or after starttime.
        /// </summary>
        public DateTime starttime { get { return _starttime; } set { _starttime = value; } }
        public DateTime endtime { get { return _endtime; } set { _endtime = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }
        public DateTime createtime { get { return _createtime; } set { _createtime = value; } }
        public DateTime lastlogintime { get { return _lastlogintime; } set { _lastlogintime = value; } }
        public DateTime lastlogouttime { get { return _lastlogouttime; } set { _lastlogouttime = value; } }

        /// <summary>
        /// Backing fields run in textual order; lid starts at 0 and the strings at "".
        /// </summary>
        private int _lid = 0;
        private string _username = "";
        private string _userpassword = "";
        private string _idcardno = "";
        private string _qualificationid = "";
        private string _certifiedid = "";
        private string _address = "";
        /// <summary>
        /// This default is read from UserLevelType when each instance is created.
        /// </summary>
        private int _userlevel = UserLevelType.Lawyer;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _leavepost = false;
        private string _tel = "";
        private string _mobile = "";
        private string _email = "";
        private string _intro = "";
        /// <summary>
        /// The five DateTime fields here each call DateTime.Now in turn, so a fresh LawyerModel
        /// carries local construction time in starttime, endtime, createtime, lastlogintime and
        /// lastlogouttime, possibly a few ticks apart.
        /// </summary>
        private DateTime _starttime = DateTime.Now;
        private DateTime _endtime = DateTime.Now;
        private string _remark = "";
        /// <summary>
        /// createtime, lastlogintime and lastlogouttime keep their construction-time values unless
        /// a caller or a database read replaces them.
        /// </summary>
        private DateTime _createtime = DateTime.Now;
        private DateTime _lastlogintime = DateTime.Now;
        private DateTime _lastlogouttime = DateTime.Now;
    }
}
