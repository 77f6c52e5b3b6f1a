// The reminder tasks sendmsgtask.ashx and sendwxmsgtask.ashx and the reminders a case's save sends:
// texts are read from the SMS stand-in's App_Data/sms_outbox.txt, cards from the record file of
// stubs/Qywx/qywx_server.py, which each test starts on a free port and stops by its process id.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using Xunit;

namespace LawOA.Tests
{
    public class MessagingTests : IClassFixture<Site>, IDisposable
    {
        /// <summary>
        /// SafeCode is written into the settings by Settings and must match the safecode query of
        /// the task URLs.
        /// </summary>
        const string AdminMobile = "13900000001", PartnerMobile = "13900000010", SafeCode = "code1";
        /// <summary>
        /// Static because xUnit makes a new instance of the class for each test while the Site
        /// fixture is shared. The accounts are added once for each Site.
        /// </summary>
        static Site accountsSetFor;
        readonly Site site;
        readonly Process qywx;
        readonly int qywxPort;
        readonly string record;

        public MessagingTests(Site site)
        {
            this.site = site;
            // The record file sits beside the site root and is removed by Clear.
            record = Path.Combine(Path.GetDirectoryName(site.Root), "qywx_record.jsonl");
            // Port 0 lets the OS choose a free loopback port. The listener is stopped at once so
            // the Python server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            qywxPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Walks up from the test output folder to the folder that holds LawOA.sln, so the
            // server script can be found from the repository root.
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "LawOA.sln"))) repo = Path.GetDirectoryName(repo);
            qywx = Process.Start("python3", new[] { Path.Combine(repo, "stubs", "Qywx", "qywx_server.py"), "--port", qywxPort.ToString(),
                "--corpid", "corp1", "--corpsecret", "secret1", "--record", record });
            // Tries to connect every 100 ms until the server accepts. After 100 failed tries the
            // when filter no longer catches, and the SocketException fails the constructor.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", qywxPort)) break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
            if (accountsSetFor != site)
            {
                // The one account the unlicensed edition allows, a partner (level 10); the
                // administrator keeps its level and gets a mobile and a workplace id.
                Browser admin = site.Admin();
                // Level 10 marks a partner. "partner1" is the workplace id that the cards are
                // checked against.
                admin.Post("lawyeredit.aspx?t=add&action=save", ("username", "partner1"), ("userpassword", "p123"), ("userlevel", "10"),
                    ("leavepost", "false"), ("mobile", PartnerMobile), ("qywxid", "partner1"));
                // lid 1 is the administrator; it keeps level 99 and gains a mobile and the
                // workplace id "adminwx".
                admin.Post("lawyeredit.aspx?t=edit&action=save&lid=1", ("username", "admin"), ("userlevel", "99"),
                    ("leavepost", "false"), ("mobile", AdminMobile), ("qywxid", "adminwx"));
                accountsSetFor = site;
            }
            // Each test starts with full settings pointing at its own server, and with no texts or
            // cards recorded.
            Settings(true);
        }

        public void Dispose()
        {
            // Each test instance starts its own server and stops it here; WaitForExit lets the
            // port be reused.
            qywx.Kill();
            qywx.WaitForExit();
        }

        /// <summary>
        /// The safe code and database settings are written every time. filled adds the SMS keys and
        /// the workplace settings pointing at the local server. corpSecret differs from the
        /// server's "secret1" only in the test where the token is to be refused.
        /// </summary>
        void Settings(bool filled, string corpSecret = "secret1")
        {
            string path = Path.Combine(site.Root, "config", "siteconfig.config");
            string xml = "<DBConnStr>Data Source=|DataDirectory|lawoa.db</DBConnStr><EndSelectYear>2030</EndSelectYear><SendMsgSafeCode>" + SafeCode + "</SendMsgSafeCode>";
            if (filled) xml += "<AliyunAccessKeyId>key1</AliyunAccessKeyId><AliyunAccessKeySecret>ks1</AliyunAccessKeySecret><SMSSignature>律所</SMSSignature>"
                + "<QywxCorpId>corp1</QywxCorpId><QywxCorpSecret>" + corpSecret + "</QywxCorpSecret><QywxAgentid>1000</QywxAgentid>"
                + "<QywxApiHost>http://127.0.0.1:" + qywxPort + "/</QywxApiHost>";
            File.WriteAllText(path, "<?xml version=\"1.0\"?><ConfigModel>" + xml + "</ConfigModel>");
            // ConfigHelper reloads a file written after its last load; file times lag the clock a little.
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(1));
            // Texts or cards sent before the settings change would otherwise be counted by the
            // next asserts.
            Clear();
        }

        void Clear()
        {
            // File.Delete does not throw when the file is absent, so Clear can run before anything
            // has been sent.
            File.Delete(site.AppData("sms_outbox.txt"));
            File.Delete(record);
        }

        /// <summary>Phone, template and parameters of each text in the outbox.</summary>
        string[][] Texts() => File.Exists(site.AppData("sms_outbox.txt"))
            ? File.ReadAllLines(site.AppData("sms_outbox.txt")).Select(l => l.Split('\t')).Select(f => new[] { f[1], f[3], f[4] }).ToArray()
            : new string[0][];

        /// <summary>Receiver, title and description of each card the stand-in received.</summary>
        string[][] Cards() => File.Exists(record) ? File.ReadAllLines(record).Select(l => JsonDocument.Parse(l).RootElement.GetProperty("body"))
            .Select(b => new[] { b.GetProperty("touser").GetString(), b.GetProperty("textcard").GetProperty("title").GetString(),
                b.GetProperty("textcard").GetProperty("description").GetString() }).ToArray() : new string[0][];

        /// <summary>
        /// Shortens Browser.DateFields for the date fields of the case forms.
        /// </summary>
        static (string, string)[] Date(string name, DateTime d) => Browser.DateFields(name, d);

        /// <summary>Saves a case through caseedit_CODE.aspx as the administrator (lead lawyer, lid 1); returns its id.</summary>
        string Save(string code, int catid, string t, string cid, string brief, string colawyerid, params (string, string)[] fields)
        {
            // The case form's own fields come first, followed by the common ones. The
            // administrator is lead lawyer 1. colawyerid "2" adds the partner as co-lawyer in
            // these tests, and "-1" adds none. clientid "-1" goes with a client name typed in.
            var (alert, id) = site.Admin().SaveCase(code, t, cid, catid, fields.Concat(new[] {
                ("brief", brief), ("stateid", "0"), ("lawyerid", "1"), ("colawyerid", colawyerid), ("clientid", "-1"), ("clientname", "委托人甲") }).ToArray());
            Assert.Contains("案件成功", alert);
            return id;
        }

        [Fact]
        public void BothTasksSendTheHearingReminderOfTheDueCaseToItsTwoLawyersOnly()
        {
            DateTime due = DateTime.Now.AddDays(7);
            // Only the case due in 7 days with both lawyers gives hearing texts. The case due in 5
            // days and the one without a co-lawyer give none, as the asserts below require.
            Save("ms", 0, "add", "-1", "到期案", "2", Date("datekaiting", due));
            Save("ms", 0, "add", "-1", "未到期案", "2", Date("datekaiting", DateTime.Now.AddDays(5)));
            Save("ms", 0, "add", "-1", "无协办案", "-1", Date("datekaiting", due));
            // Saving a case sends its own reminders, so the outbox is cleared to keep only what
            // the task sends.
            Clear();

            Assert.Equal("发送成功！", site.Anonymous().Get("sendmsgtask.ashx?safecode=" + SafeCode));
            var texts = Texts().Where(t => t[2].Contains("\"catname\":\"开庭时间提醒\"")).ToArray();
            // The catname filter leaves out reminders of other kinds from cases saved by earlier
            // tests on the shared site.
            Assert.Equal(new[] { AdminMobile, PartnerMobile }, texts.Select(t => t[0]).OrderBy(p => p));
            Assert.All(texts, t => Assert.Equal("SMS_171854329", t[1]));
            Assert.All(texts, t => Assert.Contains("\"brief\":\"到期案\"", t[2]));
            // The hearing date is sent at midnight, as "yyyy-MM-dd 00:00".
            Assert.All(texts, t => Assert.Contains("\"enddate\":\"" + due.ToString("yyyy-MM-dd") + " 00:00\"", t[2]));

            Assert.Equal("发送成功！", site.Anonymous().Get("sendwxmsgtask.ashx?safecode=" + SafeCode));
            var cards = Cards().Where(c => c[1] == "开庭时间提醒").ToArray();
            Assert.Equal(new[] { "adminwx", "partner1" }, cards.Select(c => c[0]).OrderBy(u => u));
            Assert.All(cards, c => Assert.Contains("事项：到期案<br />委托人：委托人甲<br />开庭时间：" + due.ToString("yyyy-MM-dd"), c[2]));
        }

        [Fact]
        public void AWrongSafeCodeEmptySettingsOrARefusedTokenSendNothing()
        {
            Save("ms", 0, "add", "-1", "举证案", "2", Date("datejuzheng", DateTime.Now.AddDays(3)));
            Clear();
            // A wrong safe code gets its own answer, and neither task sends anything.
            Assert.Equal("安全码错误！", site.Anonymous().Get("sendmsgtask.ashx?safecode=wrong"));
            Assert.Equal("安全码错误！", site.Anonymous().Get("sendwxmsgtask.ashx?safecode=wrong"));
            Assert.Empty(Texts());
            Assert.Empty(Cards());

            Settings(false);
            // Empty SMS and workplace settings still answer success, but nothing is sent.
            Assert.Equal("发送成功！", site.Anonymous().Get("sendmsgtask.ashx?safecode=" + SafeCode));
            Assert.Equal("发送成功！", site.Anonymous().Get("sendwxmsgtask.ashx?safecode=" + SafeCode));
            Assert.Empty(Texts());
            Assert.Empty(Cards());

            Settings(true, corpSecret: "wrong");
            // When the server refuses the token for a wrong secret, the task still answers success
            // and no card is recorded.
            Assert.Equal("发送成功！", site.Anonymous().Get("sendwxmsgtask.ashx?safecode=" + SafeCode));
            Assert.Empty(Cards());
        }

        [Fact]
        public void ANewCaseSendsItsNewCaseReminderToEachPartnerOnly()
        {
            // catid 9 with form code "qt" is the category named "其他" in the text. Exactly one text
            // and one card go out, both to the partner; the administrator gets neither.
            Save("qt", 9, "add", "-1", "新案", "-1");
            var text = Assert.Single(Texts());
            Assert.Equal(new[] { PartnerMobile, "SMS_166666099", "{\"username\":\"partner1\", \"brief\":\"新案\", \"catname\":\"其他\"}" }, text);
            var card = Assert.Single(Cards());
            Assert.Equal(new[] { "partner1", "案件审批提醒" }, card.Take(2));
            Assert.Contains("事项：新案<br />", card[2]);
            Assert.EndsWith("案件类别：其他<br />", card[2]);
        }

        [Fact]
        public void ACivilCaseSavedWithItsJudgmentDatesSendsTheAppealDeadlinesOnceAndNotInSecondInstance()
        {
            // The expected deadlines are the judgment date plus 14 days and the ruling date plus 9
            // days. The text spells them in Chinese date form, the card as yyyy-MM-dd.
            var dates = Date("lingqupanjuedate", new DateTime(2026, 12, 1)).Concat(Date("lingqucaidingdate", new DateTime(2026, 12, 2))).ToArray();
            string cid = Save("ms", 0, "add", "-1", "判决案", "2", dates.Append(("stagedesc", "一审")).ToArray());
            var texts = Texts().Where(t => t[1] == "SMS_171854334").ToArray();
            Assert.Equal(new[] { AdminMobile, PartnerMobile }, texts.Select(t => t[0]).OrderBy(p => p));
            Assert.All(texts, t => Assert.EndsWith("\"brief\":\"判决案\",\"clientname\":\"委托人甲\", \"pjenddate\":\"2026年12月15日\", \"cdenddate\":\"2026年12月11日\"}", t[2]));
            var cards = Cards().Where(c => c[1] == "判决与裁定上诉截止日期提醒").ToArray();
            Assert.Equal(new[] { "adminwx", "partner1" }, cards.Select(c => c[0]).OrderBy(u => u));
            Assert.All(cards, c => Assert.EndsWith("判决上诉截止日期：2026-12-15<br />裁定上诉截止日期：2026-12-11", c[2]));

            Clear();
            // Saving the same dates again, and then new dates in second instance, sends no further
            // reminder.
            Save("ms", 0, "edit", cid, "判决案", "2", dates.Append(("stagedesc", "一审")).ToArray());
            Save("ms", 0, "edit", cid, "判决案", "2", Date("lingqupanjuedate", new DateTime(2026, 12, 5)).Concat(Date("lingqucaidingdate", new DateTime(2026, 12, 6)))
                .Append(("stagedesc", "二审")).ToArray());
            Assert.Empty(Texts());
            Assert.Empty(Cards());
        }

        [Fact]
        public void TheAppealCardGoesToTheCoLawyerWhenTheLeadLawyerHasNoWorkplaceId()
        {
            Browser admin = site.Admin();
            // With the administrator's workplace id blank, only the co-lawyer's card is recorded.
            // The finally block puts the id back for the later tests.
            admin.Post("lawyeredit.aspx?t=edit&action=save&lid=1", ("username", "admin"), ("userlevel", "99"), ("leavepost", "false"), ("mobile", AdminMobile), ("qywxid", ""));
            try
            {
                Save("ms", 0, "add", "-1", "无企业号案", "2", Date("lingqupanjuedate", new DateTime(2026, 12, 1)).Concat(Date("lingqucaidingdate", new DateTime(2026, 12, 2)))
                    .Append(("stagedesc", "一审")).ToArray());
                Assert.Equal(new[] { "partner1" }, Cards().Where(c => c[1] == "判决与裁定上诉截止日期提醒").Select(c => c[0]));
            }
            finally
            {
                admin.Post("lawyeredit.aspx?t=edit&action=save&lid=1", ("username", "admin"), ("userlevel", "99"), ("leavepost", "false"), ("mobile", AdminMobile), ("qywxid", "adminwx"));
            }
        }

        [Fact]
        public void BothTasksSendTheEvidenceReminderOfEachOfMoreThanTwentyDueCases()
        {
            // 21 cases exceed twenty. The task must send 21 × 2 lawyers = 42 texts and one card
            // for each of the 21 briefs.
            for (int i = 0; i < 21; i++) Save("ms", 0, "add", "-1", "批量举证" + i, "2", Date("datejuzheng", DateTime.Now.AddDays(3)));
            Clear();

            Assert.Equal("发送成功！", site.Anonymous().Get("sendmsgtask.ashx?safecode=" + SafeCode));
            var texts = Texts().Where(t => t[2].Contains("\"catname\":\"举证时间提醒\"") && t[2].Contains("\"brief\":\"批量举证")).ToArray();
            Assert.Equal(42, texts.Length);
            // Counting distinct briefs shows that every case was reached, not just that one case
            // was sent several times.
            Assert.Equal(21, texts.Select(t => t[2].Split("\"brief\":\"")[1].Split('"')[0]).Distinct().Count());

            Assert.Equal("发送成功！", site.Anonymous().Get("sendwxmsgtask.ashx?safecode=" + SafeCode));
            var cards = Cards().Where(c => c[1] == "举证时间提醒" && c[2].Contains("事项：批量举证")).ToArray();
            Assert.Equal(21, cards.Select(c => c[2].Split("事项：")[1].Split('<')[0]).Distinct().Count());
        }

        [Fact]
        public void TheAppealDeadlineTextsOfEachKindKeepAQuoteInTheBrief()
        {
            var judgment = Date("lingqupanjuedate", new DateTime(2026, 12, 1)).Concat(Date("lingqucaidingdate", new DateTime(2026, 12, 2))).Append(("stagedesc", "一审")).ToArray();
            // Each brief holds a double quote, and every parameter string must still parse as JSON
            // with the quote kept. The civil and administrative cases use judgment dates, the
            // criminal case its verdict date.
            Save("ms", 0, "add", "-1", "买卖\"合同", "2", judgment);
            Save("xz", 1, "add", "-1", "行政\"处罚", "2", judgment);
            Save("xs", 3, "add", "-1", "刑事\"申诉", "2", Date("datexuanpan", new DateTime(2026, 12, 1)).Append(("stagedesc", "一审")).ToArray());
            // SMS_166666099 is the template of the new-case text (see the new-case test), so
            // dropping it leaves the two deadline texts of each case, in order.
            var texts = Texts().Where(t => t[1] != "SMS_166666099").ToArray();
            Assert.Equal(new[] { "买卖\"合同", "买卖\"合同", "行政\"处罚", "行政\"处罚", "刑事\"申诉", "刑事\"申诉" },
                texts.Select(t => JsonDocument.Parse(t[2]).RootElement.GetProperty("brief").GetString()));
            Assert.All(texts, t => Assert.Equal("委托人甲", JsonDocument.Parse(t[2]).RootElement.GetProperty("clientname").GetString()));
        }
    }
}
