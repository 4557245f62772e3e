/*
 * Handles administrator sign-in with a Forms Authentication ticket kept in a cookie. AdminLogin
 * checks the password against the Admins table, records the client IP and time, and writes an
 * encrypted ticket whose Name holds the admin ID. The static readers decrypt that cookie on later
 * requests to tell whether an admin is signed in and which one. LogOutAdmin removes the cookie by
 * overwriting it with an expired one.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BraviRa.Models;
using BraviRa.Components;
using System.Web;
using System.Web.Security;

namespace BraviRa.BLL
{
    /// <summary>
    /// 关于Admin的一些方法
    /// </summary>
    public class AdminVerifier
    {
        /// <summary>
        /// 登陆后保存在Cookie里
        /// </summary>
        public static readonly string CookieName = CookieNameList.CookieNameAdminVerify;
        /// <summary>
        /// Shared by CheckAdminPwd and RecordAdminLoginInfo, so the login path loads and updates
        /// admins through one context.
        /// </summary>
        private BraviRaDataContext db = new BraviRaDataContext();
        
        /// <summary>
        /// 管理员登陆
        /// </summary>
        public bool AdminLogin(string adminName, string adminPassword, int cookieSaveHours)
        {
            //验证密码
            if (CheckAdminPwd(adminName, adminPassword))
            {
                //插入Cookie，记录文件，并返回管理员ID
                PushCookie(RecordAdminLoginInfo(adminName),  cookieSaveHours);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 检查admin的密码是否合法
        /// </summary>
        public  bool CheckAdminPwd(String adminName, String adminPassword)
        {
            // Single throws when no admin, or more than one, has the name; the catch turns that,
            // like any other failure, into false.
            try
            {
                //查找用户名和密码
                Models.Admin thisAdmin = db.Admins.Single(a=>a.AdminName ==adminName);
                //返回密码匹配的结果
                if (thisAdmin.AdminPassword == adminPassword)
                {
                    //返回真
                    return true;
                }
                else
                {
                    //返回伪
                    return false;
                } 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 记录管理员的登陆信息（IP,时间）
        /// </summary>
        public int RecordAdminLoginInfo(String adminName)
        {

            // In AdminLogin this runs after CheckAdminPwd succeeded, so there the name matches
            // exactly one admin.
            Models.Admin thisAdmin = db.Admins.Single(a => a.AdminName == adminName);
            thisAdmin.LastIP = HttpContext.Current.Request.UserHostAddress;
            thisAdmin.LastTime = DateTime.Now;

            db.SubmitChanges();

            return thisAdmin.AdminID;


        }

        /// <summary>
        /// 加入Cookie
        /// </summary>
        /// <param name="cookieSaveHours">保存小时数，0则是随会话自然过期</param>
        public static void PushCookie(int adminID, int cookieSaveHours)
        {
            DateTime issueDate = DateTime.Now;
            bool isPersistent = cookieSaveHours > 0;
            // Example: cookieSaveHours 24 gives a persistent ticket ending 24 hours after issue; 0
            // gives a ticket lasting Session.Timeout minutes, so 20 minutes if the timeout is 20.
            DateTime expiration = isPersistent ? issueDate.AddHours(cookieSaveHours) : issueDate.AddMinutes(HttpContext.Current.Session.Timeout);
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, adminID.ToString(), issueDate, expiration, isPersistent, "");
            HttpCookie cookie = new HttpCookie(CookieName, FormsAuthentication.Encrypt(ticket));
            // Only a persistent login sets Expires; otherwise the browser keeps the cookie for its
            // session and the ticket's own expiry still applies.
            if (isPersistent)
                cookie.Expires = expiration;
            HttpContext.Current.Response.Cookies.Add(cookie);

        }

        /// <summary>
        /// 从Cookie中解出Admin的ID，无效则返回null
        /// </summary>
        private static string ReadCookieAdminID()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[CookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
                return null;
            try
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
                // Expired tickets and tickets without a name count as no login; Decrypt throws on
                // malformed values, which the catch also maps to null.
                if (ticket == null || ticket.Expired || string.IsNullOrEmpty(ticket.Name))
                    return null;
                return ticket.Name;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 检查Cookie是否存在
        /// </summary>
        public  static bool CheckCookie()
        {
            if (ReadCookieAdminID() != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 根据Cookie获得当前Admin的ID
        /// </summary>
        public  static string GetCurrentAdminName()
        {
            string adminID = ReadCookieAdminID();
            if (adminID != null)
                return adminID;
            else
                return "";
        }

        /// <summary>
        /// 返回当前的Admin
        /// </summary>
        public static Models.Admin GetCurrentAdmin()
        {
            string cookieAdminID = ReadCookieAdminID();
            if (cookieAdminID != null)
            {
                BraviRaDataContext myDB = new BraviRaDataContext();

                int adminID = StringHelper.getNumFromString(cookieAdminID);

                // Single throws if no admin has that ID, such as when the admin row is gone while
                // the cookie is still valid.
                Models.Admin currentAdmin = myDB.Admins.Where(a => a.AdminID == adminID).Single();

                return currentAdmin;
            }
            else
                return null;
        }

        /// <summary>
        /// 管理员退出登陆
        /// </summary>
        public static void LogOutAdmin()
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            // A cookie with the same name and a past expiry makes the browser discard the stored
            // ticket.
            cookie.Expires = DateTime.Now.AddDays(-1d);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
