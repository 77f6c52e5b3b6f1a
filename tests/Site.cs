// Runs the real site for a test class: a copy of LawOA.Web/src with a fresh database,
// started by start.sh on free loopback ports, and browsers that keep their own login cookie.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace LawOA.Tests
{
    /// <summary>
    /// Used as an xUnit class fixture, so one instance, one site process and its temp copy serve
    /// all tests of a class and are disposed after them.
    /// </summary>
    public sealed class Site : IDisposable
    {
        public const string AdminName = "admin", AdminPassword = "admin123", LoginKey = "abc";
        public const string LawyerName = "lawyer1", LawyerPassword = "lawyer123";
        readonly string work;
        readonly Process process;
        /// <summary>
        /// Set once the lawyer account exists, so repeated Lawyer calls on this shared instance add
        /// it only once.
        /// </summary>
        bool lawyerAdded;
        public string Root { get; }
        public string BaseUrl { get; }

        public Site()
        {
            // Walks up from the test binaries' directory until it reaches the folder containing
            // LawOA.sln, the repository root.
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "LawOA.sln")))
            {
                repo = Path.GetDirectoryName(repo);
            }
            // A fresh GUID-named directory per instance keeps parallel or leftover runs from
            // sharing files.
            work = Path.Combine(Path.GetTempPath(), "lawoa-test-" + Guid.NewGuid().ToString("N"));
            Root = Path.Combine(work, "site");
            Copy(Path.Combine(repo, "LawOA.Web", "src"), Root);
            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            var start = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh")) { RedirectStandardOutput = true };
            start.Environment["LAWOA_SITE_ROOT"] = Root;
            start.Environment["LAWOA_PORT"] = port.ToString();
            // The FastCGI backend gets a second free port, separate from the public HTTP port.
            start.Environment["LAWOA_FCGI_PORT"] = FreePort().ToString();
            start.Environment["LAWOA_RUN_DIR"] = Path.Combine(work, "run");
            process = Process.Start(start);
            var probe = new Browser(BaseUrl);
            // Polls login.aspx every 500 ms; the page counts as ready only once it contains the
            // PublicLoginKey field. Connection errors while the server is not yet listening are
            // swallowed. After 241 tries, about two minutes, it gives up.
            for (int i = 0; ; i++)
            {
                string page = null;
                try
                {
                    page = probe.Get("login.aspx");
                }
                catch (HttpRequestException)
                {
                }
                if (page != null && page.Contains("PublicLoginKey")) break;
                if (i >= 240)
                {
                    // Dispose stops the process and removes the copy before throwing, because a
                    // constructor that throws leaves no instance for xUnit to dispose.
                    Dispose();
                    throw new InvalidOperationException("The site did not start: " + page);
                }
                Thread.Sleep(500);
            }
        }

        public Browser Anonymous() => new Browser(BaseUrl);

        /// <summary>
        /// The login result is not checked; the returned Browser simply carries whatever session
        /// cookie the response set.
        /// </summary>
        public Browser Login(string name, string password)
        {
            var b = new Browser(BaseUrl);
            b.Post("login.aspx?action=login", ("username", name), ("userpassword", password), ("PublicLoginKey", LoginKey));
            return b;
        }

        public Browser Admin() => Login(AdminName, AdminPassword);

        /// <summary>The one lawyer account (level 3) that the unlicensed edition allows, added by the administrator through lawyeredit.aspx.</summary>
        public Browser Lawyer()
        {
            if (!lawyerAdded)
            {
                // Added through a fresh admin session; each later Lawyer call logs in again and
                // gets a Browser with its own cookies.
                Admin().Post("lawyeredit.aspx?t=add&action=save", ("username", LawyerName), ("userpassword", LawyerPassword),
                    ("userlevel", "3"), ("leavepost", "false"), ("mobile", "13800000001"), ("qywxid", "lawyer1"));
                lawyerAdded = true;
            }
            return Login(LawyerName, LawyerPassword);
        }

        /// <summary>
        /// Resolves into the test copy of the site, not the repository source.
        /// </summary>
        public string AppData(string file) => Path.Combine(Root, "App_Data", file);

        public void Dispose()
        {
            // Sends SIGTERM via the kill command, then waits up to 20 seconds for the process to
            // exit.
            using (var kill = Process.Start("kill", "-TERM " + process.Id)) kill.WaitForExit();
            process.WaitForExit(20000);
            // IOException from deleting the temp tree is ignored, so a leftover or still-locked
            // file cannot fail the test run.
            try { Directory.Delete(work, true); } catch (IOException) { }
        }

        static int FreePort()
        {
            // Binding to port 0 lets the OS pick an unused loopback port; the listener is stopped
            // at once so start.sh can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                // Files ending in .db or .txt are skipped at every depth of the recursion.
                if (!f.EndsWith(".db") && !f.EndsWith(".txt")) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            // Directories named misdata are skipped wherever they occur, together with everything
            // under them.
            foreach (string d in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "misdata"))
            {
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }
    }

    /// <summary>An HTTP client with its own cookies, following redirects as a browser does.</summary>
    public sealed class Browser
    {
        readonly HttpClient http;

        public Browser(string baseUrl)
        {
            // HttpClientHandler follows redirects by default, and each Browser's own
            // CookieContainer keeps sessions from mixing between users.
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
            {
                BaseAddress = new Uri(baseUrl),
                Timeout = TimeSpan.FromMinutes(3)
            };
        }

        /// <summary>The path of the page that the last request ended on, after redirects.</summary>
        public string LastPath { get; private set; }

        public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

        /// <summary>
        /// Unlike Send, this throws HttpRequestException on an error status instead of returning
        /// the body.
        /// </summary>
        public byte[] GetBytes(string path) => http.GetByteArrayAsync(path).GetAwaiter().GetResult();

        public string Post(string path, params (string name, string value)[] fields)
        {
            // With no fields the form body is empty.
            var content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.name, f.value)));
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
        }

        public string PostFile(string path, string fileField, string fileName, byte[] bytes, params (string name, string value)[] fields)
        {
            var content = new MultipartFormDataContent();
            foreach (var f in fields) content.Add(new StringContent(f.value), f.name);
            // The file part goes after any text fields and carries fileName as its upload name.
            content.Add(new ByteArrayContent(bytes), fileField, fileName);
            return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
        }

        string Send(HttpRequestMessage request)
        {
            using (HttpResponseMessage response = http.SendAsync(request).GetAwaiter().GetResult())
            {
                // After redirects the response's RequestMessage is the last request sent, so this
                // is the final page's path.
                LastPath = response.RequestMessage.RequestUri.AbsolutePath;
                // The body is returned whatever the status code, so error pages come back as text.
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>Posts the form of caseedit_CODE.aspx; returns the alert and the id of the casedoc.aspx it sends to.</summary>
        public (string alert, string cid) SaveCase(string code, string t, string cid, int catid, params (string, string)[] fields)
        {
            string html = Post("caseedit_" + code + ".aspx?t=" + t + "&action=save&cid=" + cid + "&catid=" + catid, fields);
            // cid is an empty string when the page holds no redirect to casedoc.aspx, and alert is
            // null when it holds no alert.
            return (Alert(html), Regex.Match(html, @"window.location='casedoc\.aspx\?cid=(\d+)'").Groups[1].Value);
        }

        /// <summary>The three selects NAME_year, NAME_month, NAME_day that RequestHelper.GetSelectDateTime reads.</summary>
        public static (string, string)[] DateFields(string name, DateTime d) =>
            new[] { (name + "_year", d.Year.ToString()), (name + "_month", d.Month.ToString()), (name + "_day", d.Day.ToString()) };

        /// <summary>The text of the alert that UtilHelper.OutputJsTip writes, or null.</summary>
        public static string Alert(string html)
        {
            // The lazy match stops at the first "');", so only the first alert on the page is
            // returned, with its escapes left as written.
            Match m = Regex.Match(html, @"alert\('(.*?)'\);");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
