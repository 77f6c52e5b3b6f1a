/*
 * Manages login state with a cookie that holds the lawyer id, the URL-encoded username, the level
 * and an HMAC-SHA256 code over those three values. Login checks the name, the password hash and
 * leavepost, records the login time and writes the cookie. Check later recomputes the code from
 * the cookie fields and, on a match, reloads the lawyer from the store. CheckRedirect builds on
 * Check to require a minimum level, and Logout records the logout time and then clears the cookie.
 * BuildAuthCode, keyed by CookieEncryptionSalt, is shared by the cookie writing and the checking.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.SessionState;

namespace LawOA.Core
{
    /// <summary>
    /// 用户登录状态管理
    /// </summary>
    public class Security
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool Login(string username, string password, out string tips)
        {
            //验证用户
            LawyerFactory fac = new LawyerFactory();
            // Checks run in order: unknown name, wrong password, then left post. Each failure sets
            // its own tips message and returns before anything is written.
            LawyerModel um = fac.GetByName(username);
            //检查用户名及密码
            if (um == null)
            {
                tips = "此用户不存在！";
                return false;
            }

            // The stored userpassword is compared with UtilHelper.MD5 of the entered password, so
            // stored values must be in that same form.
            if (um.userpassword != UtilHelper.MD5(password))
            {
                tips = "密码不正确！";
                return false;
            }

            if (um.leavepost)
            {
                tips = "此用户已离职，不允许登陆系统！";
                return false;
            }

            // Only a successful login updates lastlogintime. The cookie written next passes 0, so
            // no Expires is set and the cookie ends with the browser session.
            um.lastlogintime = DateTime.Now;
            fac.Update(um);
            //写入登录cookie
            WriteUserCookie(um, 0);

            tips = "登陆成功！";
            return true;
        }

        /// <summary>
        /// 检查是否已经登陆
        /// </summary>
        /// <returns></returns>
        public static LawyerModel Check()
        {
            HttpCookie ck = HttpContext.Current.Request.Cookies[ConfigHelper.Instance().CookieName];
            if (ck == null)
                return null;

            int lid = 0;
            int userlevel = 1;
            // A malformed lid parses to 0 and is rejected below.
            int.TryParse(ck.Values["lid"].Trim(), out lid);
            int.TryParse(ck.Values["userlevel"].Trim(), out userlevel);
            string username = HttpUtility.UrlDecode(ck.Values["username"].Trim());
            string auth = ck.Values["auth"].Trim();
            if (lid == 0 || username == string.Empty || auth == string.Empty)
                return null;

            // The code is rebuilt from the cookie's own lid, username and level, so changing any
            // of them without the key makes the comparison fail.
            string authc = BuildAuthCode(lid, username, userlevel);
            if (auth != authc)
                return null;

            // The returned model comes from the store by id, so CheckRedirect compares the stored
            // userlevel, not the cookie's.
            LawyerFactory dal = new LawyerFactory();
            return dal.GetById(lid);
        }

        /// <summary>
        /// 验证权限，如果失败转向登陆页面
        /// </summary>
        /// <param name="level"></param>
        public static LawyerModel CheckRedirect(int level, ref LawyerModel lm)
        {
            LawyerModel um = Check();
            if (um == null)
                HttpContext.Current.Response.Redirect("~/login.aspx");

            // Levels are compared numerically, so a Partner (10) or Administrater (99) passes a
            // Lawyer (3) check. On success both the ref argument and the return value carry the
            // user.
            if (um.userlevel >= level)
            {
                lm = um;
                return um;
            }

            HttpContext.Current.Response.Redirect("~/login.aspx");
            return null;
        }

        /// <summary>
        /// 验证权限，如果失败转向登陆页面
        /// </summary>
        /// <param name="level"></param>
        public static void CheckRedirect(int level)
        {
            // Overload for callers that need only the check; the user found is discarded.
            LawyerModel um = null;
            CheckRedirect(level, ref um);
        }

        public static void Logout()
        {
            LawyerModel um = Check();
            if (um == null)
            {
                return;
            }

            um.lastlogouttime = DateTime.Now;
            LawyerFactory fac = new LawyerFactory();
            fac.Update(um);

            // The cookie is sent back with empty values and an Expires one year in the past, which
            // makes the browser delete it.
            HttpCookie ck = HttpContext.Current.Request.Cookies[ConfigHelper.Instance().CookieName];
            ck.Values["lid"] = string.Empty;
            ck.Values["username"] = string.Empty;
            ck.Values["userlevel"] = string.Empty;
            ck.Values["auth"] = string.Empty;
            ck.Values["expires"] = string.Empty;
            ck.Expires = DateTime.Now.AddYears(-1);
            HttpContext.Current.Response.AppendCookie(ck);
        }

        public static void Logout(string reurl)
        {
            Logout();
            // The redirect to reurl happens whether or not anyone was logged in.
            HttpContext.Current.Response.Redirect(reurl);
        }

        protected static void WriteUserCookie(LawyerModel info, int expires)
        {
            HttpCookie ck = new HttpCookie(ConfigHelper.Instance().CookieName);
            ck.Values["lid"] = info.lid.ToString();
            ck.Values["username"] = HttpUtility.UrlEncode(info.username);
            ck.Values["userlevel"] = info.userlevel.ToString();
            // The code is computed from the raw username while the cookie stores it URL-encoded.
            // Check decodes it before rebuilding, so both sides hash the same text.
            ck.Values["auth"] = BuildAuthCode(info.lid, info.username, info.userlevel);
            ck.Values["expires"] = expires.ToString();
            // Only a positive expires gives a persistent cookie, lasting that many minutes.
            if (expires > 0)
                ck.Expires = DateTime.Now.AddMinutes(expires);

            HttpContext.Current.Response.AppendCookie(ck);
        }

        protected static string BuildAuthCode(int lid, string username, int userlevel)
        {
            string salt = ConfigHelper.Instance().CookieEncryptionSalt ?? string.Empty;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(salt)))
            {
                // The input is the plain concatenation of id, username and level; e.g. 12, "abc"
                // and 3 hash "12abc3". The 32-byte result becomes 64 lowercase hex characters.
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(lid.ToString() + username + userlevel.ToString()));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
    }
}
