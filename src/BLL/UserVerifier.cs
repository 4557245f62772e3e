/*
 * Keeps a signed-in user ID in a forms-authentication cookie. Login looks up the ID that matches a
 * name and password, then writes an encrypted ticket that carries that ID. Later requests decrypt
 * the cookie to recover the ID, and logout replaces the cookie with one that has already expired.
 * Every method reads or writes the current HTTP request or response, and 0 stands for no user
 * throughout.
 */
namespace BraviRa.BLL
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using System.Web;
    using System.Web.Security;

    using BraviRa.Components;
    using BraviRa.Models;

    public class UserVerifier
    {
        public static readonly string CookieName = CookieNameList.CookieNameUserVerifyID;

        //验证用户是否通过，如果通过，返回ID，失败则返回0
        public static int GetCurrentUserID()
        {
            if (CheckCookie())
            {
                FormsAuthenticationTicket ticket;
                try
                {
                    // Decrypt throws on tampered or malformed values, and any exception is treated
                    // as not logged in.
                    ticket = FormsAuthentication.Decrypt(HttpContext.Current.Request.Cookies[CookieName].Value);
                }
                catch (Exception)
                {
                    return 0;
                }
                // An expired ticket is rejected even if the browser still sent the cookie. This
                // can happen for session-length tickets, whose cookie has no Expires.
                if (ticket == null || ticket.Expired)
                    return 0;
                // The ticket name holds the user ID as text, as written by PushCookie.
                return StringHelper.getNumFromString(ticket.Name);
            }
            else
                return 0;
        }

        //用户登录，如果成功，返回UserID，失败则返回0
        //cookieSavedDays :0：不保存cookie
        public static int UserLogin(string accountName, string accountPwd, int cookieSaveDays)
        {
            BraviRaDataContext db = new BraviRaDataContext();

            //Read the ID of the user matching the given name and password from database
            var userID = (from u in db.Users
                      where u.AccountPassword == accountPwd && u.AccountName == accountName
                      select u.UserID).SingleOrDefault();

            // SingleOrDefault yields 0 when no row matches, so 0 means a failed login. It throws
            // if several rows share this name and password.
            if (userID > 0)
                PushCookie(userID, cookieSaveDays);

            return userID;
        }

        //用户退出
        public static void UserLogOut()
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            // Sending the same cookie name with an expiry date in the past makes the browser
            // delete the stored cookie.
            cookie.Expires = DateTime.Now.AddDays(-1);
            
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        //检查cookie
        private static bool CheckCookie()
        {
            if (HttpContext.Current.Request.Cookies[CookieName] != null && HttpContext.Current.Request.Cookies[CookieName].Value != null && HttpContext.Current.Request.Cookies[CookieName].Value != "")
                return true;
            return false;
        }

        //存入cookie
        private static void PushCookie(int userID, int cookieSaveDays)
        {
            DateTime now = DateTime.Now;
            // For example, cookieSaveDays 7 gives a persistent ticket that expires in 7 days. A
            // value of 0 gives a non-persistent ticket that lasts the session timeout, such as 20
            // minutes for a timeout of 20.
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, userID.ToString(), now,
                cookieSaveDays > 0 ? now.AddDays(cookieSaveDays) : now.AddMinutes(HttpContext.Current.Session.Timeout), cookieSaveDays > 0, "");
            HttpCookie cookie = new HttpCookie(CookieName, FormsAuthentication.Encrypt(ticket));
            // Without Expires the cookie lasts only until the browser closes, which matches the
            // non-persistent ticket.
            if(cookieSaveDays > 0)
                cookie.Expires = DateTime.Now.AddDays(cookieSaveDays);

            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
