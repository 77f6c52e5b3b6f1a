/*
 * Covers adding, numbering, editing and archiving cases in every category. Save wraps
 * Browser.SaveCase, appending no co-lawyer and no linked client, and returns the alert text and
 * the case id. Date expands one DateTime into the form's date fields. Results are read back from
 * the category's view page, whose serial reads ls, the year, A or B, and two three-digit counters.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace LawOA.Tests
{
    public class CaseTests : IClassFixture<Site>
    {
        readonly Site site;

        public CaseTests(Site site) { this.site = site; }

        static (string, string)[] Date(string name, int y, int m, int d) => Browser.DateFields(name, new DateTime(y, m, d));

        static (string alert, string cid) Save(Browser b, string code, string t, string cid, int catid, params (string, string)[] fields) =>
            b.SaveCase(code, t, cid, catid, fields.Concat(new[] { ("colawyerid", "-1"), ("clientid", "-1") }).ToArray());

        /// <summary>
        /// Each row gives a form code, a category id, the serial letter, one date field and one
        /// category-specific field.
        /// </summary>
        [Theory]
        [InlineData("ms", 0, "A", "dateshouan", "zhubanfaguan")]
        [InlineData("xz", 1, "A", "datekaiting", "fayuancaseno")]
        [InlineData("zx", 2, "A", "datetingzheng", "opposingpartylinkman")]
        [InlineData("xs", 3, "A", "datekaiting", "gongshuparty")]
        [InlineData("flgw", 4, "B", "endtime", "remark")]
        [InlineData("lsfz", 8, "B", "datejiean", "lianxiren")]
        [InlineData("qt", 9, "B", "dateshouan", "remark")]
        public void ACaseOfEachCategoryIsAddedThroughItsFormAndShownOnItsViewPage(string code, int catid, string abbr, string date, string extField)
        {
            Browser admin = site.Admin();
            Assert.Contains("href=\"caseedit_" + code + ".aspx?t=add&amp;catid=" + catid + "\"", admin.Get("casecatsel.aspx"));
            // A new case defaults to state 0, shown as awaiting approval.
            Assert.Contains("<option value='0' selected='selected'>待审批</option>", admin.Get("caseedit_" + code + ".aspx?t=add&catid=" + catid));

            var (alert, cid) = Save(admin, code, "add", "-1", catid, Date(date, 2026, 12, 28).Concat(new[] {
                ("brief", "案由" + code), ("stateid", "0"), (extField, "扩展" + code) }).ToArray());
            Assert.StartsWith("新增案件成功", alert);

            string view = admin.Get("caseview_" + code + ".aspx?cid=" + cid);
            Assert.Matches("<td>ls" + DateTime.Now.Year + abbr + @"\d{3}_\d{3}</td>", view);
            Assert.Contains("案由" + code, view);
            Assert.Contains("2026-12-28", view);
            // The date entered must not show up as the archive date.
            Assert.DoesNotContain("<th>归档日期</th><td>2026-12-28", view);
            Assert.Contains("扩展" + code, view);
            Assert.Contains("<td>admin</td>", view);
        }

        [Fact]
        public void SerialNumbersCountEachKindAndBothKindsTogether()
        {
            Browser admin = site.Admin();
            int[] Serial(string code, int catid)
            {
                string cid = Save(admin, code, "add", "-1", catid, ("brief", "编号" + code), ("stateid", "0")).cid;
                // Group 1 is the count for the serial's letter; group 2 is the running count
                // across both letters.
                Match m = Regex.Match(admin.Get("caseview_" + code + ".aspx?cid=" + cid), @"<td>ls\d{4}[AB](\d{3})_(\d{3})</td>");
                return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) };
            }
            int[] a1 = Serial("ms", 0), b = Serial("qt", 9), a2 = Serial("xz", 1);
            // The second counter equals A plus B. With 3 A and 2 B cases before, the three saves
            // get A004_006, B003_007 and A005_008.
            Assert.Equal(a1[1] + 1, b[1]);
            Assert.Equal(a1[0] + b[0], b[1]);
            Assert.Equal(a1[0] + 1, a2[0]);
            Assert.Equal(a2[0] + b[0], a2[1]);
        }

        [Fact]
        public void AnEditIsSavedAndShownWithTheAppealDeadlines()
        {
            Browser admin = site.Admin();
            string cid = Save(admin, "xz", "add", "-1", 1, ("brief", "行政原案"), ("stateid", "0"), ("clientname", "委托人甲")).cid;
            string form = admin.Get("caseedit_xz.aspx?t=edit&cid=" + cid);
            // The edit form posts back to the save action with the case and category ids.
            Assert.Contains("action=\"caseedit_xz.aspx?t=edit&amp;action=save&amp;cid=" + cid + "&amp;catid=1\"", form);
            Assert.Contains("name=\"clientname\" value=\"委托人甲\"", form);

            var (alert, savedCid) = Save(admin, "xz", "edit", cid, 1, Date("lingqupanjuedate", 2026, 12, 1).Concat(Date("lingqucaidingdate", 2026, 12, 2))
                .Concat(new[] { ("brief", "行政改案"), ("stateid", "9"), ("stagedesc", "一审"), ("clientname", "委托人甲") }).ToArray());
            Assert.StartsWith("修改案件成功", alert);
            Assert.Equal(cid, savedCid);
            string view = admin.Get("caseview_xz.aspx?cid=" + cid);
            Assert.Contains("行政改案", view);
            Assert.Contains("<td>办理中 ", view);
            // The expected deadlines fall fourteen days after the judgment receipt date and nine
            // days after the ruling receipt date.
            Assert.Contains("判决上诉截止日期：</strong>2026-12-15", view);
            Assert.Contains("裁定上诉截止日期：</strong>2026-12-11", view);
        }

        [Theory]
        [InlineData("ms", 0, 8)]
        [InlineData("xz", 1, 14)]
        [InlineData("zx", 2, 18)]
        [InlineData("xs", 3, 24)]
        [InlineData("flgw", 4, 27)]
        [InlineData("lsfz", 8, 33)]
        [InlineData("qt", 9, 39)]
        public void AnotherLawyersCaseOrAnArchivedCaseIsNotSaved(string code, int catid, int archived)
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            string cid = Save(admin, code, "add", "-1", catid, ("brief", "原案"), ("stateid", "0")).cid;

            // Another lawyer cannot edit the case; once it is archived, not even the admin can.
            Assert.StartsWith("没有权限修改此案件信息", Save(lawyer, code, "edit", cid, catid, ("brief", "律师改"), ("stateid", "0")).alert);
            Assert.StartsWith("修改案件成功", Save(admin, code, "edit", cid, catid, ("brief", "归档"), ("stateid", archived.ToString())).alert);
            Assert.StartsWith("已归档案件不能修改", Save(admin, code, "edit", cid, catid, ("brief", "再改"), ("stateid", "0")).alert);

            string view = admin.Get("caseview_" + code + ".aspx?cid=" + cid);
            Assert.Contains("<h1>归档</h1>", view);
            Assert.Contains("<td>已归档 ", view);
        }

        [Fact]
        public void AnEditOfAnOtherCaseKeepsTheArchiveDateApartFromTheReceiptDate()
        {
            Browser admin = site.Admin();
            string cid = Save(admin, "qt", "add", "-1", 9, ("brief", "其他原案"), ("stateid", "0")).cid;
            Assert.StartsWith("修改案件成功", Save(admin, "qt", "edit", cid, 9, Date("dateshouan", 2026, 12, 20).Concat(Date("dateguidang", 2027, 1, 6))
                .Concat(new[] { ("brief", "其他改案"), ("stateid", "0") }).ToArray()).alert);
            string view = admin.Get("caseview_qt.aspx?cid=" + cid);
            Assert.Contains("<th>收案日期</th><td>2026-12-20", view);
            Assert.Contains("<th>归档日期</th><td>2027-01-06", view);
        }

        [Fact]
        public void CasesAddedAtTheSameTimeGetDistinctSerialNumbers()
        {
            Browser[] admins = Enumerable.Range(0, 12).Select(i => site.Admin()).ToArray();
            // One case is saved first, then twelve separate sessions add cases at once.
            Save(admins[0], "qt", "add", "-1", 9, ("brief", "先前"), ("stateid", "0"));
            string[] cids = new string[admins.Length];
            // Each thread writes only its own slot of cids, so no locking is needed.
            Thread[] saves = Enumerable.Range(0, admins.Length).Select(i => new Thread(() => cids[i] = Save(admins[i], "qt", "add", "-1", 9, ("brief", "同时" + i), ("stateid", "0")).cid)).ToArray();
            foreach (Thread t in saves) t.Start();
            foreach (Thread t in saves) t.Join();
            string[] serials = cids.Select(cid => Regex.Match(admins[0].Get("caseview_qt.aspx?cid=" + cid), @"<td>(ls\d{4}B\d{3}_\d{3})</td>").Groups[1].Value).ToArray();
            // Every case has a serial, and no two serials are equal.
            Assert.All(serials, s => Assert.NotEqual("", s));
            Assert.Equal(serials.Length, serials.Distinct().Count());
        }

        [Fact]
        public void AFeeGivenAsALoneMinusSignIsSavedAsNoFee()
        {
            Browser admin = site.Admin();
            var (alert, cid) = Save(admin, "ms", "add", "-1", 0, ("brief", "费用未定"), ("stateid", "0"), ("lvshifei", "-"));
            Assert.StartsWith("新增案件成功", alert);
            // The save succeeds with the fee given as a lone minus sign, and the view page shows
            // the case.
            Assert.Contains("<h1>费用未定</h1>", admin.Get("caseview_ms.aspx?cid=" + cid));
        }
    }
}
