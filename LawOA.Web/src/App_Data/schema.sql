-- Schema of the site's SQLite database: one table per [SugarTable] model in LawOA.Core/src,
-- one column per public property. start.sh creates App_Data/lawoa.db from this file when it is missing.

CREATE TABLE [Announcement] (
    [aid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [title] TEXT,
    [cateid] INTEGER,
    [titlecolor] TEXT,
    [pubdate] DATETIME,
    [lawyerid] INTEGER,
    [enddate] DATETIME,
    [topnum] INTEGER,
    [content] TEXT
);

CREATE TABLE [CaseCat] (
    [cid] INTEGER PRIMARY KEY,
    [catname] TEXT,
    [catabbr] TEXT,
    [catdesc] TEXT,
    [ordernum] INTEGER
);

CREATE TABLE [CaseDoc] (
    [docid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [caseid] INTEGER,
    [doccat] TEXT,
    [tplid] INTEGER,
    [lawyerid] INTEGER,
    [createdate] DATETIME,
    [lastmoddate] DATETIME,
    [docxml] TEXT
);

CREATE TABLE [CaseDocTpl] (
    [tplid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [catid] INTEGER,
    [isedit] INTEGER,
    [tplfilename] TEXT,
    [remark] TEXT,
    [isusable] INTEGER
);

CREATE TABLE [CaseFile] (
    [fid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [cid] INTEGER,
    [filename] TEXT,
    [filepath] TEXT,
    [filesize] INTEGER,
    [uploaddate] DATETIME
);

CREATE TABLE [CaseStage] (
    [sid] INTEGER PRIMARY KEY,
    [stagename] TEXT,
    [stagedesc] TEXT,
    [catid] INTEGER
);

CREATE TABLE [CaseState] (
    [sid] INTEGER PRIMARY KEY,
    [statename] TEXT,
    [statedesc] TEXT,
    [catid] INTEGER
);

CREATE TABLE [CaseYear] (
    [yid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [catabbr] TEXT,
    [caseyear] INTEGER,
    [caseseqno] INTEGER
);

CREATE TABLE [Client] (
    [cid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [clientname] TEXT,
    [clientlinkman] TEXT,
    [legalrepresentative] TEXT,
    [address] TEXT,
    [tel] TEXT,
    [mobilelegalrepresentative] TEXT,
    [mobilelinkman] TEXT,
    [fax] TEXT,
    [email] TEXT,
    [starttime] DATETIME,
    [creator] TEXT,
    [createtime] DATETIME,
    [remark] TEXT
);

CREATE TABLE [ClientRole] (
    [rid] INTEGER PRIMARY KEY,
    [rolename] TEXT,
    [roledesc] TEXT,
    [catid] INTEGER
);

CREATE TABLE [DocYear] (
    [yid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [caseid] INTEGER,
    [docyear] INTEGER,
    [docseqno] INTEGER
);

CREATE TABLE [EmployeeContact] (
    [ecid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [lawyerid] INTEGER,
    [sex] TEXT,
    [department] TEXT,
    [position] TEXT,
    [mobilephone] TEXT,
    [telphone] TEXT,
    [qqnumber] TEXT,
    [wxnumber] TEXT,
    [email] TEXT,
    [updatedate] DATETIME
);

CREATE TABLE [IncomeExpense] (
    [ieid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [caseid] INTEGER,
    [clientid] INTEGER,
    [iecate] TEXT,
    [iemode] TEXT,
    [ietype] INTEGER,
    [moneycount] DECIMAL(18,2),
    [pubdate] DATETIME,
    [lawyerid] INTEGER,
    [verify] INTEGER,
    [verifydate] DATETIME,
    [verifyid] INTEGER,
    [remark] TEXT
);

CREATE TABLE [Invoice] (
    [iid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [lawyerid] INTEGER,
    [caseid] INTEGER,
    [purpose] TEXT,
    [icate] TEXT,
    [title] TEXT,
    [taxpayernumber] TEXT,
    [bankofdeposit] TEXT,
    [bankaccount] TEXT,
    [address] TEXT,
    [tel] TEXT,
    [moneycount] DECIMAL(18,2),
    [remark] TEXT,
    [pubdate] DATETIME,
    [opened] INTEGER,
    [openeddate] DATETIME,
    [openedid] INTEGER
);

CREATE TABLE [LawCase] (
    [cid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [serialnumber] TEXT,
    [brief] TEXT,
    [summary] TEXT,
    [catabbr] TEXT,
    [catid] INTEGER,
    [lawyerid] INTEGER,
    [colawyerid] INTEGER,
    [stateid] INTEGER,
    [clientid] INTEGER,
    [clientname] TEXT,
    [opposingpartyname] TEXT,
    [dateguidang] DATETIME,
    [approved] INTEGER,
    [approverid] INTEGER,
    [approvedtime] DATETIME,
    [createtime] DATETIME,
    [lastmodifiedtime] DATETIME,
    [approvecomment] TEXT,
    [extmodelxml] TEXT
);

CREATE TABLE [Lawyer] (
    [lid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [username] TEXT,
    [userpassword] TEXT,
    [idcardno] TEXT,
    [qualificationid] TEXT,
    [certifiedid] TEXT,
    [address] TEXT,
    [userlevel] INTEGER,
    [leavepost] INTEGER,
    [tel] TEXT,
    [mobile] TEXT,
    [email] TEXT,
    [qywxid] TEXT,
    [intro] TEXT,
    [starttime] DATETIME,
    [endtime] DATETIME,
    [remark] TEXT,
    [createtime] DATETIME,
    [lastlogintime] DATETIME,
    [lastlogouttime] DATETIME
);

CREATE TABLE [RemindDate] (
    [cid] INTEGER PRIMARY KEY,
    [catid] INTEGER,
    [flgwendtime] DATETIME,
    [blockdepositsenddate] DATETIME,
    [datexuanpan] DATETIME,
    [lingqupanjuedate] DATETIME,
    [lingqucaidingdate] DATETIME,
    [datekaiting] DATETIME,
    [datejuzheng] DATETIME
);

CREATE TABLE [SealFile] (
    [fid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [sid] INTEGER,
    [filename] TEXT,
    [filepath] TEXT,
    [filesize] INTEGER,
    [uploaddate] DATETIME
);

CREATE TABLE [Seal] (
    [sid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [applicantlawyerid] INTEGER,
    [createtime] DATETIME,
    [approverid] INTEGER,
    [approvedtime] DATETIME,
    [title] TEXT,
    [remark] TEXT,
    [approved] INTEGER,
    [hasReminded] INTEGER,
    [approvecomment] TEXT,
    [sealcate] TEXT
);

CREATE TABLE [ShareDoc] (
    [sdid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [topdirids] TEXT,
    [parentsdid] INTEGER,
    [isdir] INTEGER,
    [filename] TEXT,
    [fileext] TEXT,
    [filepath] TEXT,
    [filesize] INTEGER,
    [lawyerid] INTEGER,
    [createdate] DATETIME
);

CREATE TABLE [Vacate] (
    [vid] INTEGER PRIMARY KEY AUTOINCREMENT,
    [lawyerid] INTEGER,
    [lawyername] TEXT,
    [vcate] TEXT,
    [startdate] DATETIME,
    [startapm] TEXT,
    [enddate] DATETIME,
    [endapm] TEXT,
    [daynums] TEXT,
    [reason] TEXT,
    [pubdate] DATETIME,
    [approved] INTEGER,
    [approverid] INTEGER,
    [approvedtime] DATETIME,
    [approvecomment] TEXT
);

-- Seed: the administrator (password admin123, see README).
INSERT INTO [Lawyer] ([username], [userpassword], [userlevel], [leavepost], [createtime]) VALUES ('admin', '0192023a7bbd73250516f069df18b500', 99, 0, '2026-01-01 00:00:00');

-- Seed: case categories. Ids 0, 1, 3, 4 and 8 are the ones DocTplBasePage and the task handlers
-- use; catabbr A (litigation) or B (other) picks the yearly counter of BasePage.BuildSerialnumber.
INSERT INTO [CaseCat] ([cid], [catname], [catabbr], [catdesc], [ordernum]) VALUES
 (0, '民事', 'A', '', 1), (1, '行政', 'A', '', 2), (2, '执行', 'A', '', 3), (3, '刑事', 'A', '', 4),
 (4, '法律顾问', 'B', '', 5), (8, '专项法律服务', 'B', '', 6), (9, '其他', 'B', '', 7);

-- Seed: case states. 0 is where a new case starts (the add form offers only the first state),
-- caseyesno sets 1 on approval and 2 on refusal; the archived ids are those the case pages check
-- (8, 14, 18, 24, 25, 27, 33, 39, 45). catid -1: shared by all categories.
INSERT INTO [CaseState] ([sid], [statename], [statedesc], [catid]) VALUES
 (0, '待审批', '', -1), (1, '已立案', '', -1), (2, '未通过', '', -1),
 (3, '办理中', '', 0), (8, '已归档', '', 0), (9, '办理中', '', 1), (14, '已归档', '', 1),
 (15, '执行中', '', 2), (18, '已归档', '', 2), (19, '办理中', '', 3), (24, '已归档', '', 3),
 (26, '服务中', '', 4), (27, '已归档', '', 4), (28, '办理中', '', 8), (33, '已归档', '', 8),
 (34, '办理中', '', 9), (39, '已归档', '', 9);

-- Seed: case stages (the stage names a civil, administrative or criminal case records).
INSERT INTO [CaseStage] ([sid], [stagename], [stagedesc], [catid]) VALUES
 (1, '一审', '', -1), (2, '二审', '', -1), (3, '再审', '', -1), (4, '劳动人事仲裁', '', 0),
 (5, '商事仲裁', '', 0), (6, '执行', '', 0), (7, '侦查', '', 3), (8, '审查起诉', '', 3);

-- Seed: client roles.
INSERT INTO [ClientRole] ([rid], [rolename], [roledesc], [catid]) VALUES
 (1, '原告', '', 0), (2, '被告', '', 0), (3, '第三人', '', 0), (4, '原告', '', 1), (5, '被告', '', 1),
 (6, '第三人', '', 1), (7, '申请执行人', '', 2), (8, '被执行人', '', 2), (9, '被告人', '', 3), (10, '被害人', '', 3);

-- Seed: contract templates, the views in doctpl/ (code-behind DocTplBasePage), for the categories
-- that DocTplBasePage fills from the case. isedit 0: listed on casedoc.aspx to view only.
INSERT INTO [CaseDocTpl] ([catid], [tplfilename], [remark], [isedit], [isusable]) VALUES
 (0, 'lsjzwt.aspx', '律师见证委托合同', 1, 1), (1, 'xzwtdl.aspx', '行政诉讼委托代理合同', 1, 1),
 (1, 'xzsqwts.aspx', '行政诉讼授权委托书', 0, 1), (3, 'xswtxy.aspx', '刑事案件委托协议', 1, 1),
 (4, 'cnflgwqy.aspx', '常年法律顾问合同（企业）', 1, 1), (4, 'cnflgwzf.aspx', '常年法律顾问合同（政府）', 1, 1),
 (8, 'zxflfw.aspx', '专项法律服务协议', 1, 1);
