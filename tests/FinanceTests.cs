/*
 * Drives the income/expense and invoice pages over HTTP as the administrator and as the one
 * lawyer, through Browser sessions taken from a Site fixture that the whole class shares. AddIe
 * and AddInvoice post the add forms with fixed fields. IdAfter then reads a record's id out of the
 * list HTML, so later requests can view, edit, confirm, issue or delete that record. Each test
 * checks list totals, status cells or the alert text of a refused action. Records stay in the
 * shared site from one test to the next, so most lookups go by a unique remark or title.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace LawOA.Tests
{
    public class FinanceTests : IClassFixture<Site>
    {
        readonly Site site;

        public FinanceTests(Site site) { this.site = site; }

        /// <summary>
        /// Posts the add form for one record and returns the response HTML. The tests list ietype 1
        /// as incomes and ietype 2 as expenses. Payment mode is always cash, and case and client
        /// ids are "0".
        /// </summary>
        static string AddIe(Browser b, int ietype, string cate, string money, string remark) =>
            b.Post("incomeexpenseedit.aspx?t=add&action=save&ietype=" + ietype, ("iecate", cate), ("iemode", "现金"),
                ("moneycount", money), ("caseid", "0"), ("clientid", "0"), ("remark", remark));

        /// <summary>
        /// Every invoice made here asks for 3000 in the electronic category; only the title
        /// differs, and the tests use it to find the invoice again.
        /// </summary>
        static string AddInvoice(Browser b, string title) =>
            b.Post("invoiceedit.aspx?t=add&action=save", ("purpose", "律师费"), ("moneycount", "3000"), ("icate", "电子普票"),
                ("title", title), ("taxpayernumber", "91110000MA0001"), ("bankofdeposit", "工商银行"), ("bankaccount", "6222"),
                ("address", "北京"), ("tel", "010-1"), ("remark", ""));

        /// <summary>The id in the first edit link after text in a list page.</summary>
        static string IdAfter(string html, string text, string idName) =>
            Regex.Match(html, Regex.Escape(text) + ".*?" + idName + "=(\\d+)", RegexOptions.Singleline).Groups[1].Value;

        [Fact]
        public void IncomesAndAnExpenseAreListedApartWithTheirSums()
        {
            // The administrator's 500 is added first to show it stays out of the lawyer's totals,
            // which count only 1000.50 + 200 = 1200.5.
            AddIe(site.Admin(), 1, "律师费", "500", "所里收入");
            Browser lawyer = site.Lawyer();
            Assert.StartsWith("新增收入成功", Browser.Alert(AddIe(lawyer, 1, "律师费", "1000.50", "首期律师费")));
            AddIe(lawyer, 1, "咨询费", "200", "咨询");
            // Saving an expense answers with a script that moves to the expense list (ietype=2),
            // not the income list.
            string html = AddIe(lawyer, 2, "差旅费", "88.8", "出差");
            Assert.Contains("window.location='incomeexpenselist.aspx?ietype=2'", html);
            // The total is printed as 1200.5, without a trailing zero.
            Assert.Contains("共有 2 条收入记录 全部共1200.5元", lawyer.Get("incomeexpenselist.aspx?ietype=1"));
            html = lawyer.Get("incomeexpenselist.aspx?ietype=2");
            Assert.Contains("共有 1 条支出记录 全部共88.8元", html);

            string ieid = IdAfter(html, "出差", "ieid");
            Assert.Contains("value=\"88.8\"", lawyer.Get("incomeexpenseedit.aspx?t=edit&ietype=2&ieid=" + ieid));
            // The edit changes category, mode and amount. The total afterwards is 99 and not 88.8
            // + 99, so the save replaces the record rather than adding one.
            lawyer.Post("incomeexpenseedit.aspx?t=edit&action=save&ietype=2&ieid=" + ieid, ("iecate", "招待费"), ("iemode", "微信"),
                ("moneycount", "99"), ("caseid", "0"), ("clientid", "0"), ("remark", "出差"));
            Assert.Contains("共有 1 条支出记录 全部共99元", lawyer.Get("incomeexpenselist.aspx?ietype=2"));
        }

        [Fact]
        public void EachPeriodFilterKeepsARecordAddedToday()
        {
            Browser admin = site.Admin();
            AddIe(admin, 1, "其他", "66", "本期收入");
            // d = 1 to 4 selects today, this week, this month and this year. A record added today
            // must fall inside all four periods, and each page must show its own sum label.
            foreach (var (d, label) in new[] { (1, "今日共"), (2, "本周共"), (3, "本月共"), (4, "本年共") })
            {
                string html = admin.Get("incomeexpenselist.aspx?ietype=1&d=" + d);
                Assert.Contains("本期收入", html);
                Assert.Contains(label, html);
            }
        }

        [Fact]
        public void OnlyTheAdministratorConfirmsAndAConfirmedIncomeStays()
        {
            Browser admin = site.Admin();
            AddIe(admin, 1, "律师费", "300", "待确认收入");
            AddIe(admin, 1, "律师费", "400", "未到账收入");
            string html = admin.Get("incomeexpenselist.aspx?ietype=1");
            // One income is later confirmed and the other marked as not received, so both branches
            // of the confirmation can be checked.
            string ok = IdAfter(html, "待确认收入", "ieid"), no = IdAfter(html, "未到账收入", "ieid");

            // A lawyer's confirm request must change nothing: the status cell still shows pending
            // at the next line.
            site.Lawyer().Get("incomeexpenselist.aspx?t=qrok&ietype=1&ieid=" + ok);
            Assert.Contains("待确认收入</td><td>待确认", admin.Get("incomeexpenselist.aspx?ietype=1"));
            html = admin.Get("incomeexpenselist.aspx?t=qrok&ietype=1&ieid=" + ok);
            Assert.Contains("待确认收入</td><td>确认已到账<br />确认人：admin", html);
            // A confirmed income refuses deletion and stays in the list.
            Assert.StartsWith("此收入已被确认到账", Browser.Alert(admin.Get("incomeexpenselist.aspx?t=del&ietype=1&ieid=" + ok)));
            Assert.Contains("待确认收入", admin.Get("incomeexpenselist.aspx?ietype=1"));

            // qrno marks the income as not received. Unlike a confirmed one, it can still be
            // deleted, and it then leaves the list.
            Assert.Contains("未到账收入</td><td>确认未到账", admin.Get("incomeexpenselist.aspx?t=qrno&ietype=1&ieid=" + no));
            Assert.StartsWith("已成功删除此信息", Browser.Alert(admin.Get("incomeexpenselist.aspx?t=del&ietype=1&ieid=" + no)));
            Assert.DoesNotContain("未到账收入", admin.Get("incomeexpenselist.aspx?ietype=1"));
        }

        [Fact]
        public void ALawyerCannotDeleteOrEditAnotherLawyersRecordAndTheAdministratorsEditKeepsItsOwner()
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            AddIe(admin, 2, "房租", "5000", "所里房租");
            string ieid = IdAfter(admin.Get("incomeexpenselist.aspx?ietype=2"), "所里房租", "ieid");
            // The lawyer's delete and edit of the administrator's expense both alert a refusal,
            // and the form still shows 5000 afterwards.
            Assert.StartsWith("没有权限删除此信息", Browser.Alert(lawyer.Get("incomeexpenselist.aspx?t=del&ietype=2&ieid=" + ieid)));
            Assert.StartsWith("没有权限修改此信息", Browser.Alert(lawyer.Post("incomeexpenseedit.aspx?t=edit&action=save&ietype=2&ieid=" + ieid,
                ("iecate", "其他"), ("iemode", "现金"), ("moneycount", "1"), ("caseid", "0"), ("clientid", "0"), ("remark", "所里房租"))));
            Assert.Contains("value=\"5000\"", admin.Get("incomeexpenseedit.aspx?t=edit&ietype=2&ieid=" + ieid));

            AddIe(lawyer, 2, "交通费", "30", "律师交通费");
            string own = IdAfter(lawyer.Get("incomeexpenselist.aspx?ietype=2"), "律师交通费", "ieid");
            // The administrator edits the lawyer's own expense. The record is still in the
            // lawyer's list afterwards, so the edit did not change its owner to the administrator.
            admin.Post("incomeexpenseedit.aspx?t=edit&action=save&ietype=2&ieid=" + own, ("iecate", "交通费"), ("iemode", "现金"),
                ("moneycount", "35"), ("caseid", "0"), ("clientid", "0"), ("remark", "律师交通费"));
            Assert.Contains("律师交通费", lawyer.Get("incomeexpenselist.aspx?ietype=2"));
        }

        [Fact]
        public void ALawyerCannotSeeChangeOrDeleteAnotherLawyersInvoiceNorChangeAnIssuedOneOrSaveOneWithoutAnAmount()
        {
            Browser admin = site.Admin(), lawyer = site.Lawyer();
            AddInvoice(admin, "丙公司");
            // The invoice id is read from the link whose text is the invoice title.
            string iid = Regex.Match(admin.Get("invoicelist.aspx"), "iid=(\\d+)\">丙公司").Groups[1].Value;
            // Viewing another lawyer's invoice sends the lawyer to the list page, and the taxpayer
            // field is never shown.
            Assert.DoesNotContain("纳税人识别号", lawyer.Get("invoiceview.aspx?iid=" + iid));
            Assert.Equal("/invoicelist.aspx", lawyer.LastPath);
            // The lawyer's edit of the administrator's invoice is not asserted here. Its effect is
            // checked when the title is found unchanged afterwards.
            lawyer.Post("invoiceedit.aspx?t=edit&action=save&iid=" + iid, ("purpose", "律师费"), ("moneycount", "1"), ("title", "丁公司"));
            Assert.StartsWith("没有权限删除此发票申请", Browser.Alert(lawyer.Get("invoicelist.aspx?t=del&iid=" + iid)));
            Assert.Contains("抬头：丙公司", admin.Get("invoiceview.aspx?iid=" + iid));

            AddInvoice(lawyer, "律师开票公司");
            iid = Regex.Match(lawyer.Get("invoicelist.aspx"), "iid=(\\d+)\">律师开票公司").Groups[1].Value;
            // kpok marks the invoice issued. After that even its owner's edit is refused, and the
            // amount stays 3000.
            admin.Get("invoicelist.aspx?t=kpok&iid=" + iid);
            Assert.StartsWith("此申请已开发票", Browser.Alert(lawyer.Post("invoiceedit.aspx?t=edit&action=save&iid=" + iid,
                ("purpose", "律师费"), ("moneycount", "1"), ("title", "律师开票公司"))));
            Assert.Contains("金额：3000 元", lawyer.Get("invoiceview.aspx?iid=" + iid));

            // A save with an empty amount alerts an error, and nothing with that title reaches the
            // list.
            Assert.StartsWith("请输入正确的金额", Browser.Alert(lawyer.Post("invoiceedit.aspx?t=add&action=save", ("purpose", "律师费"),
                ("moneycount", ""), ("title", "无金额公司"))));
            Assert.DoesNotContain("无金额公司", lawyer.Get("invoicelist.aspx"));
        }

        [Fact]
        public void AnInvoiceIsViewedEditedMarkedIssuedAndAnotherDeleted()
        {
            Browser admin = site.Admin();
            Assert.StartsWith("发票开票申请成功", Browser.Alert(AddInvoice(admin, "甲公司")));
            AddInvoice(admin, "乙公司");
            string html = admin.Get("invoicelist.aspx");
            string first = Regex.Match(html, "iid=(\\d+)\">甲公司").Groups[1].Value;
            string second = Regex.Match(html, "iid=(\\d+)\">乙公司").Groups[1].Value;

            html = admin.Get("invoiceview.aspx?iid=" + first);
            Assert.Contains("抬头：甲公司", html);
            Assert.Contains("纳税人识别号：91110000MA0001", html);
            Assert.Contains("开票：待处理", html);
            // The edit form preselects the category that was saved with the invoice.
            Assert.Contains("value='电子普票' selected='selected'", admin.Get("invoiceedit.aspx?t=edit&iid=" + first));
            admin.Post("invoiceedit.aspx?t=edit&action=save&iid=" + first, ("purpose", "咨询费"), ("moneycount", "3500"),
                ("icate", "纸质专票"), ("title", "甲公司"), ("remark", ""));
            Assert.Contains("金额：3500 元", admin.Get("invoiceview.aspx?iid=" + first));

            Browser lawyer = site.Lawyer();
            // The lawyer neither sees the administrator's invoice nor can issue it: the view still
            // shows it pending after his kpok request.
            Assert.DoesNotContain("甲公司", lawyer.Get("invoicelist.aspx"));
            lawyer.Get("invoicelist.aspx?t=kpok&iid=" + first);
            Assert.Contains("开票：待处理", admin.Get("invoiceview.aspx?iid=" + first));
            admin.Get("invoicelist.aspx?t=kpok&iid=" + first);
            Assert.Contains("开票：已开票<br />处理人：admin", admin.Get("invoiceview.aspx?iid=" + first));
            // An issued invoice refuses deletion, while the still pending second invoice is
            // deleted and leaves the list.
            Assert.StartsWith("此申请已开发票", Browser.Alert(admin.Get("invoicelist.aspx?t=del&iid=" + first)));

            Assert.StartsWith("已成功删除发票申请", Browser.Alert(admin.Get("invoicelist.aspx?t=del&iid=" + second)));
            html = admin.Get("invoicelist.aspx");
            Assert.Contains("甲公司", html);
            Assert.DoesNotContain("乙公司", html);
        }
    }
}
