/*
 * Static helpers for the web layer: tolerant string-to-number conversion, hashing, random codes
 * and file names, upload path mapping and deletion, date and timestamp conversion, HTML pager
 * markup, and conversion of an amount to Chinese capital-number words. The two numbered pagers
 * share CalculateTotalPages and a window of up to eight page links around the current page. All
 * pagers splice page numbers into a caller URL that acts as a format string. WebCodingExtensions
 * wraps HttpUtility and Uri encoding as string extension methods.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web;


namespace LawOA.Core
{
    public class UtilHelper
    {
        public static readonly DateTime MinDateTime = new DateTime(1900, 1, 1, 0, 0, 0);

        /// <summary>
        /// 安全的字符串转Int类型
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static int StrToInt(object strValue, int defValue)
        {
            //valid||大小验证
            if (strValue == null || strValue.ToString() == string.Empty || strValue.ToString().Length > 10)
            {
                return defValue;
            }
            // Ten characters is the only length that can exceed int.MaxValue, so those strings are
            // screened by their first character. A leading digit above 1, such as "3000000000",
            // gives defValue, and so does a leading non-digit, such as "-123456789".
            string max_int_s = strValue.ToString();
            string strFirst = max_int_s[0].ToString();
            if (max_int_s.Length == 10 && IsNumber(strFirst) && int.Parse(strFirst) > 1)
            {
                return defValue;
            }
            if (max_int_s.Length == 10 && !IsNumber(strFirst))
            {
                return defValue;
            }

            int intValue = defValue;
            if (strValue != null)
            {
                // Only an optional minus followed by digits is converted; "12a" or " 12" leaves
                // defValue.
                Regex r = new Regex("^[-]?[0-9]+$");
                if (r.IsMatch(strValue.ToString()))
                {
                    intValue = Convert.ToInt32(strValue);
                }
            }
            return intValue;

        }

        /// <summary>
        /// 安全的字符串转Deciaml类型
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static float StrToFloat(object strValue, float defValue)
        {
            //valid||大小验证
            if (strValue == null || strValue.ToString().Length > 10)
            {
                return defValue;
            }

            // An empty string passes the length check but fails the pattern, so it also yields
            // defValue.
            float intValue = defValue;
            if (strValue != null)
            {
                // The lookahead demands at least one digit, followed by a sign or digit, more
                // digits and an optional fraction. "-1.5" and "3." match; ".5" and "1e3" do not.
                Regex r = new Regex(@"^(?=.*[0-9])([-]|[0-9])[0-9]*(\.[0-9]*)?$");
                if (r.IsMatch(strValue.ToString()))
                {
                    intValue = Convert.ToSingle(strValue);
                }
            }
            return intValue;
        }

        /// <summary>
        /// 是否为数字
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public static bool IsNumber(string strNumber)
        {
            // A leading digit is required, and after an optional dot any word characters are
            // accepted. So "12.ab" counts as a number, while "-1" and ".5" do not.
            Regex r = new Regex(@"^([0-9])[0-9]*(\.\w*)?$");
            return r.IsMatch(strNumber);
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MD5(string str)
        {
            // Encoding.Default is the system code page on .NET Framework, so the same text can
            // hash differently on machines with different code pages.
            byte[] b = Encoding.Default.GetBytes(str);
            b = new MD5CryptoServiceProvider().ComputeHash(b);
            string ret = "";
            // Each byte becomes two lowercase hex digits, padded with a leading zero, for 32
            // characters in all; a byte of 10 gives "0a".
            for (int i = 0; i < b.Length; i++)
                ret += b[i].ToString("x").PadLeft(2, '0');

            return ret;
        }

        /// <summary>
        /// IP地址校验
        /// </summary>
        public static bool IsIP(string ip)
        {
            return Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }

        /// <summary>
        /// 计算字符串的长度（区分汉字和数字、字符）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringLength(string str)
        {
            // Counts bytes in the system default encoding, so under a double-byte code page a
            // Chinese character counts as 2 and an ASCII character as 1.
            byte[] b = Encoding.Default.GetBytes(str);
            return b.Length;
        }

        /// <summary>
        /// 删除上传文件及其缩放文件
        /// </summary>
        /// <param name="_filepath"></param>
        public static void DeleteUpFile(string _filepath)
        {
            if (string.IsNullOrEmpty(_filepath))
                return; 

            string filepath = GetMapPath(_filepath); //文件路径

            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            if (_filepath.LastIndexOf("/") >= 0)
            {
                // The thumbnail sits in the same folder with "small_" before the file name, so
                // deleting "/upload/a.jpg" also removes "/upload/small_a.jpg".
                string small_img_path = GetMapPath(_filepath.Substring(0, _filepath.LastIndexOf("/")) + "/small_" + _filepath.Substring(_filepath.LastIndexOf("/") + 1));
                if (File.Exists(small_img_path)) //同时存在缩略图则一起删除
                {
                    File.Delete(small_img_path);
                }
            }

        }

        /// <summary>
        /// 服务器端获得文件绝对路径.
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static string GetMapPath(string strPath)
        {
            if (strPath.ToLower().StartsWith("http://"))
                return strPath;

            // Inside a web request the server maps the virtual path. Outside one,
            // HttpContext.Current is null and the path is resolved against the application base
            // directory instead.
            if (HttpContext.Current != null)
                return HttpContext.Current.Server.MapPath(strPath);

            //非web程序引用
            strPath = strPath.Replace("/", "\\");
            if (strPath.StartsWith("\\"))
            {
                strPath = strPath.Substring(Math.Max(strPath.IndexOf('\\', 1), 0)).TrimStart('\\');
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);

        }

        /// <summary>
        /// 0根据原文件名返回随机生成 的文件名（包含原扩展名）
        /// </summary>
        public static string GetRandomFilename(string oldfilename)
        {
            string strFilename;
            string filenameExtension = Path.GetExtension(oldfilename);
            // The name is an 18-digit timestamp down to ten-thousandths of a second, followed by
            // the original extension with its dot.
            strFilename = GetRamCode() + filenameExtension;
            return strFilename;
        }

        /// <summary>
        /// 1根据日期时间生成编码
        /// </summary>
        /// <returns></returns>
        public static string GetRamCode()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }

        /// <summary>
        /// 2得到GUID
        /// </summary>
        /// <returns></returns>
        public static string GetGuidCode()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        /// <summary>
        /// 3 根据文件名获得文件的类型
        /// </summary>
        /// <param name="_filepath"></param>
        /// <returns></returns>
        public static string GetFileExt(string _filepath)
        {
            if (string.IsNullOrEmpty(_filepath))
                return "";
            else
            {
                // LastIndexOf must be above 0, so a name starting with its only dot, such as
                // ".config", gives "". The dot is excluded from the result: "a.tar.gz" gives "gz".
                if (_filepath.LastIndexOf(".") > 0)
                    return _filepath.Substring(_filepath.LastIndexOf(".") + 1);
                else
                    return "";
            }
        }

        /// <summary>
        /// 是否为网站会当作程序执行的扩展名（上传文件不得使用）
        /// </summary>
        /// <param name="ext">不带点的扩展名</param>
        /// <returns></returns>
        public static bool IsServerScriptExt(string ext)
        {
            // The comparison against the fixed list ignores case. ext must come without a dot, as
            // GetFileExt returns it, and a null ext throws.
            return Array.IndexOf(new string[] { "aspx", "ashx", "asmx", "svc", "rem", "soap", "xoml", "xamlx" }, ext.ToLowerInvariant()) >= 0;
        }

        /// <summary>
        /// 4根据原文件名返回GUID文件名（包含原扩展名）
        /// </summary>
        /// <param name="oldfilename"></param>
        /// <returns></returns>
        public static string GetGuidFilename(string oldfilename)
        {
            string strFilename;
            string filenameExtension = Path.GetExtension(oldfilename);
            // Path.GetExtension keeps the dot, so "a.jpg" gives 32 hex digits followed by ".jpg";
            // a name without an extension gives the bare hex string.
            strFilename = Guid.NewGuid().ToString().Replace("-", "") + filenameExtension;
            return strFilename;
        }

        /// <summary>
        /// 5根据原文件名返回随机生成的文件名（包含原扩展名, 并且包括自定义字符串）
        /// </summary>
        /// <param name="oldfilename"></param>
        /// <param name="filenameEx"></param>
        /// <returns></returns>
        public static string GetRandomFilenameEx(string oldfilename, string filenameEx)
        {
            string strFilename;
            string filenameExtension = Path.GetExtension(oldfilename);
            // The name is the tick count, then the caller's suffix, then the extension: suffix
            // "_s" with "a.png" gives the ticks followed by "_s.png".
            strFilename = DateTime.Now.Ticks.ToString() + filenameEx + filenameExtension;
            return strFilename;
        }

        /// <summary>
        /// 计算总的页数
        /// </summary>
        /// <param name="totalRecords"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static int CalculateTotalPages(int totalRecords, int pageSize)
        {
            // This is ceiling division: 45 records at 10 per page give 4 full pages plus a
            // remainder, so 5. A pageSize of 0 throws DivideByZeroException.
            int result = totalRecords / pageSize;
            if (totalRecords % pageSize > 0)
                result++;
            return result;
        }

        /// <summary>
        /// 字符截取函数
        /// </summary>
        public static string CutStr(string str, int len, string dotstr)
        {
            // Strings no longer than len are returned untouched and get no dotstr. Longer ones
            // keep exactly len characters, so ("abcdef", 3, "...") gives "abc...".
            if (str.Length <= len)
            {
                return str;
            }

            return str.Substring(0, len) + dotstr;
        }

        /// <summary>
        /// 获取指定大小的随机数
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetRandomCode(int len, bool onlyNum)
        {
            if (!onlyNum)
            {
                return GetRandomCode(len);
            }
            int number;

            StringBuilder checkCode = new StringBuilder();
            RandomNumberGenerator random = RandomNumberGenerator.Create();
            byte[] buffer = new byte[4];
            for (int i = 0; i < len; i++)
            {
                random.GetBytes(buffer);
                // The mask clears the sign bit, so number is non-negative and number % 10 always
                // lies in 0-9, giving one digit per iteration.
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                checkCode.Append((char)('0' + (ushort)(number % 10)));
            }

            return checkCode.ToString();

        }

        /// <summary>
        /// 获取指定大小的随机数
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetRandomCode(int len)
        {
            int number;
            char code;

            StringBuilder checkCode = new StringBuilder();
            RandomNumberGenerator random = RandomNumberGenerator.Create();
            byte[] buffer = new byte[4];
            for (int i = 0; i < len; i++)
            {
                random.GetBytes(buffer);
                number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                // The low bit picks the character class: even values give a digit from number/2 %
                // 10, and odd values give an uppercase letter from number/2 % 26. For example, 7
                // is odd and 7/2 = 3, which gives 'D'.
                if (number % 2 == 0)
                {
                    code = (char)('0' + (ushort)(number / 2 % 10));
                }
                else
                {
                    code = (char)('A' + (ushort)(number / 2 % 26));
                }

                checkCode.Append(code);
            }
            return checkCode.ToString();
        }

        /// <summary>
        /// 获取系统生成文件名
        /// </summary>
        /// <param name="pre">前缀</param>
        public static string GenerateOutTradeNo(string pre)
        {
            // Appends a 16-digit timestamp, down to hundredths of a second, to the prefix.
            string out_trade_no = DateTime.Now.ToString("yyyyMMddHHmmssff");
            return pre + out_trade_no;
        }


        /// <summary>
        /// 判断字符串是否为null或者是空的字符串
        /// </summary>
        /// <param name="str"></param>
        public static bool StrIsNullOrEmpty(string str)
        {
            if (str == null || str.Trim() == string.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 分隔以某个字符串为分隔符的字符串，请排除正则表达式的特殊字符‘$(){}*+.[]?\^|
        /// </summary>
        /// <param name="strContent">要分隔的字符串内容</param>
        /// <param name="strSplit">按此字符串分隔</param>
        public static string[] SplitString(string strContent, string strSplit)
        {
            if (!StrIsNullOrEmpty(strContent))
            {
                // Text without the separator comes back as a one-element array; this check is
                // case-sensitive, so "aXb" split on "x" stays whole. Otherwise the separator is
                // escaped and matched case-insensitively, so "aXbxc" gives a, b and c. Null or
                // blank text gives an empty array.
                if (strContent.IndexOf(strSplit) < 0)
                {
                    return new string[] { strContent };
                }
                return Regex.Split(strContent, Regex.Escape(strSplit), RegexOptions.IgnoreCase);
            }
            return new string[0];
        }

        /// <summary>
        /// 去掉4字节UTF8编码字符
        /// </summary>
        public static string RemoveEmoji(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                String s = str[i].ToString();//str为要验证的字符串
                // Every UTF-16 surrogate is dropped. This removes all characters outside the Basic
                // Multilingual Plane, not only emoji, while symbols inside it stay.
                if (!char.IsSurrogate(str[i]))
                {
                    sb.Append(s);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// 搜索关键词过滤
        /// </summary>
        /// <param name="str">原字符串</param>
        public static string SafeCheckSearchKw(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            string output = string.Empty;

            char[] arr = str.ToCharArray();
            for (int i = 0; i < arr.Length; i++)
            {
                // Keeps only characters from U+4E00 to U+9FBB; letters, digits, spaces and
                // punctuation are all removed, so "abc 123" gives an empty string.
                if (arr[i] >= '\u4e00' && arr[i] <= '\u9fbb')
                {
                    output += arr[i].ToString();
                }
            }

            return output;
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int DateToTimestamp(DateTime dt)
        {
            DateTime basetime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // DateTimeKind is ignored, so the result counts seconds from the base in whatever zone
            // dt is in. Fractional seconds are floored, so 1.9 seconds after the base gives 1.
            return (int)Math.Floor((dt - basetime).TotalSeconds);
        }

        /// <summary>
        /// Unix时间戳轉DateTime时间格式
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime TimestampToDate(int timestamp)
        {
            DateTime basetime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The result has DateTimeKind.Unspecified, because the base time carries no kind.
            return basetime.AddSeconds(timestamp);
        }

        /// <summary>
        /// 解析日期时间字符串
        /// </summary>
        /// <param name="datestr"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public static DateTime ParseDateTime(string datestr, DateTime def)
        {
            DateTime d = def;
            // TryParse uses the current culture. On failure it sets d to DateTime.MinValue, which
            // is why def is returned explicitly.
            if (DateTime.TryParse(datestr, out d))
                return d;
            else
                return def;
        }


        /// <summary>
        /// 输出JS提示信息并跳转URL(避免多次用到Js，提升运行速度)
        /// </summary>
        /// <param name="p"></param>
        /// <param name="tips"></param>
        /// <param name="reurl"></param>
        public static void OutputJsTip(Page p, string tips, string reurl)
        {
            // Either part is left out when its argument is empty: an empty tips redirects without
            // an alert, and an empty reurl only shows the alert. The alert text gets a full-width
            // exclamation mark appended.
            string strJsTip = string.Format("<script language=\"javascript\">{0}{1}</script>",
          tips != string.Empty ? "alert('" + tips + "！');" : "",
          reurl != string.Empty ? "window.location='" + reurl + "';" : "");
            p.Response.Write(strJsTip);
        }

        /// <summary>
        /// 中文分页
        /// </summary>
        /// <param name="totalcount"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string BuildProductListPager(int totalcount, int pagesize, int pageindex, string url)
        {
            if (totalcount <= 0)
                return string.Empty;
            int pagecount = CalculateTotalPages(totalcount, pagesize);

            // A single page gives no markup. For more pages, url must be a format string with {0}
            // for the page number, such as "list.aspx?page={0}".
            if (pagecount == 1) //小于1页
                return string.Empty;

            StringBuilder builder = new StringBuilder("");

            // On the first page the first and previous entries are plain spans, and on the last
            // page the next and last entries are, so a two-page list shows two links on each page.
            if (pageindex == 1)
            {
                builder.Append("<span>首页</span> ");
                builder.Append("<span>上一页</span>");
            }
            else
            {
                builder.Append("<a href='" + string.Format(url, 1) + "'>首页</a> ");
                builder.Append(string.Format(("<a href='" + url + "'>上一页</a> "), pageindex - 1));
            }
            if (pageindex == pagecount)
            {
                builder.Append("<span>下一页</span> ");
                builder.Append("<span>尾页</span>");
            }
            else
            {
                builder.Append(string.Format(("<a href='" + url + "'>下一页</a> "), pageindex + 1));
                builder.Append(string.Format(("<a href='" + url + "'>尾页</a> "), pagecount));
            }
            return builder.ToString();
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="totalcount"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string BuildPager(int totalcount, int pagesize, int pageindex, string url)
        {
            if (totalcount <= 0)
                return string.Empty;
            int pagecount = CalculateTotalPages(totalcount, pagesize);

            if (pagecount == 1) //小于1页
                return string.Empty;

            int t;
            StringBuilder builder = new StringBuilder("");

            if (pageindex > 1)
            {
                builder.Append(string.Format(("<a href='" + url + "'>&lt;&lt;</a> "), pageindex - 1));
            }
            // The window starts two pages before the current one and ends five after. It slides
            // left when the last page cuts it off, then is clamped at page 1. Page 10 of 20 shows
            // 8-15, page 19 of 20 shows 13-20, and page 1 shows 1-6.
            int p1 = pageindex - 2, p2 = pageindex + 5;
            if (p2 > pagecount)
            {
                p2 = pagecount;
            }
            if (p2 - p1 < 7)
            {
                p1 = p2 - 7;
            }
            if (p1 < 1)
            {
                p1 = 1;
            }
            for (t = p1; t <= p2; t++)
            {
                if (t == pageindex)
                {
                    builder.Append(string.Format(("<span>{0}</span> "), t));
                }
                else
                {
                    // Format index 0 fills the link's URL and index 1 its text, both with t.
                    builder.Append(string.Format(("<a href='" + url + "'>{1}</a> "), t, t));
                }
            }
            if (pageindex < pagecount)
            {
                // A jump to the last page is added only when it lies more than eight pages ahead.
                if (pagecount - pageindex > 8)
                {
                    builder.Append(string.Format(("<a href='" + url + "'>...{1}</a> "), pagecount, pagecount));
                }
                builder.Append(string.Format(("<a href='" + url + "'>&gt;&gt;</a> "), pageindex + 1));
            }
            return builder.ToString();
        }

        /// <summary>
        /// 管理后台分页
        /// </summary>
        /// <param name="pretmp"></param>
        /// <param name="totalcount"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string BuildAdminPager(string pretmp, int totalcount, int pagesize, int pageindex, string url)
        {
            // pretmp is formatted with the total count as {0} on every return path, so a caller's
            // "{0} records" header appears even when there is nothing to page.
            if (totalcount <= 0)
                return string.Format(pretmp, totalcount);
            int pagecount = CalculateTotalPages(totalcount, pagesize);

            if (pagecount == 1) //小于1页
                return string.Format(pretmp, totalcount);

            int t;
            StringBuilder builder = new StringBuilder("");

            builder.Append(string.Format(pretmp, totalcount));
            // The page links are emitted as list items; the current page is marked active and
            // carries no href.
            builder.AppendLine("<ul class=\"pagination pagination-sm no-margin pull-right\">");
            if (pageindex > 1)
            {
                builder.Append(string.Format(("<li><a href='" + url + "'>&laquo;</a></li>"), pageindex - 1));
            }

            int p1 = pageindex - 2, p2 = pageindex + 5;
            if (p2 > pagecount)
            {
                p2 = pagecount;
            }
            if (p2 - p1 < 7)
            {
                p1 = p2 - 7;
            }
            if (p1 < 1)
            {
                p1 = 1;
            }
            for (t = p1; t <= p2; t++)
            {
                if (t == pageindex)
                {
                    builder.Append(string.Format("<li class=\"active\"><a>{0}</a></li>", t));
                }
                else
                {
                    builder.Append(string.Format(("<li><a href='" + url + "'>{0}</a></li>"), t));
                }
            }
            if (pageindex < pagecount)
            {
                if (pagecount - pageindex > 8)
                {
                    // Both the URL and the "..." text take pagecount through {0}.
                    builder.Append(string.Format(("<li><a href='" + url + "'>...{0}</a></li>"), pagecount, pagecount));
                }
                builder.Append(string.Format(("<li><a href='" + url + "'>&raquo;</a></li>"), pageindex + 1));
            }
            builder.Append("</ul>");
            return builder.ToString();
        }


        /// <summary>
        /// 获取精准订单主键
        /// </summary>
        /// <param name="yydate"></param>
        /// <returns></returns>
        public static long GetGoodOrderNum(DateTime yydate)
        {
            // Writes the date as yyyyMMdd, followed by 24 minus the hour, 60 minus the minute and
            // 60 minus the second, each padded to two digits. At 13:05:20 the suffix is 115540, so
            // later times in a day give smaller numbers.
            string orderid = yydate.ToString("yyyyMMdd");

            var hour = 24 - yydate.Hour;
            var minute = 60 - yydate.Minute;
            var second = 60 - yydate.Second;

            return long.Parse(string.Format("{0}{1}{2}{3}", orderid, hour.ToString().PadLeft(2, '0'), minute.ToString().PadLeft(2, '0'), second.ToString().PadLeft(2, '0')));
        }


        /// <summary>
        /// 尝试转换日期
        /// </summary>
        public static DateTime TryParseDateTime(string str)
        {
            DateTime d = DateTime.MinValue;
            // Unparsable text, including null, yields the current time rather than a minimum date.
            if (DateTime.TryParse(str, out d))
            {
                return d;
            }

            return DateTime.Now;
        }

        #region 转大写金钱
        public static string AmountToWords(decimal number)
        {
            // First, a custom numeric format writes the digits interleaved with placeholder
            // letters for each place and group unit, plus two decimal places. Next, the regex
            // removes leading non-digits and collapses runs of zeros and empty units. Last, every
            // remaining character is replaced by the lookup-string entry at its code offset from
            // '-', so '-' becomes 负, '.' becomes 元 and '0' becomes 零.
            return Regex.Replace(Regex.Replace(number.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A"), @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}"), @".", m => "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());
        }
        #endregion
    }

    /// <summary>   
    /// 对URL进行编码与解码，以解决地址栏的问题   
    /// </summary>   
    public static class WebCodingExtensions
    {
        /// <summary>   
        /// HTML编码   
        /// </summary>   
        /// <param name="html"></param>   
        /// <returns></returns>   
        public static string HtmlEncode(this string html)
        {
            return HttpUtility.HtmlEncode(html);
        }

        /// <summary>   
        /// HTML解码   
        /// </summary>   
        /// <param name="html"></param>   
        /// <returns></returns>   
        public static string HtmlDecode(this string html)
        {
            return HttpUtility.HtmlDecode(html);
        }

        /// <summary>   
        /// URL编码   
        /// </summary>   
        /// <param name="url"></param>   
        /// <returns></returns>   
        public static string UrlEncode(this string url, Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, so Chinese text is percent-encoded as UTF-8
            // bytes and a space becomes +.
            encoding = encoding ?? Encoding.UTF8;
            return HttpUtility.UrlEncode(url, encoding);
        }

        /// <summary>   
        /// URL解码   
        /// </summary>   
        /// <param name="url"></param>   
        /// <param name="encoding"></param>   
        /// <returns></returns>   
        public static string UrlDecode(this string url, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;
            return HttpUtility.UrlDecode(url, encoding);
        }

        /// <summary>
        /// URL数据编码
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>编码数据</returns>
        public static string AsUrlData(this string data)
        {
            // Null passes through as null. Uri.EscapeDataString percent-encodes everything except
            // unreserved characters, so a space becomes %20 rather than +.
            if (data == null)
                return null;
            return Uri.EscapeDataString(data);
        }
    }
}
