/*
 * Checks admin login, admin accounts and how long login tickets last. A login writes an
 * authentication cookie to the response. The test then copies that cookie into a new fake request,
 * so calls that read the current admin or member see the ticket the login wrote. Tickets re-dated
 * an hour back are expected to fail for admins and for members. Adding an admin refuses a
 * duplicate or empty name, and changing a password needs the correct old one.
 */
using System.Web;
using System.Web.Security;
using BraviRa.BLL;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class AdminTests
    {
        [Fact]
        public void LoginSetsACookieThatGetCurrentAdminReadsBack()
        {
            string name = Data.Unique("admin");
            HttpContext login = Data.FakeRequest();
            Assert.True(new AdminHandler().AddNewAdmin(name, "secret"));
            // A failed login must add nothing to the response, which the next assertion checks
            // before the successful login writes its cookie.
            Assert.False(new AdminVerifier().AdminLogin(name, "wrong", 0));
            Assert.Empty(login.Response.Cookies);
            Assert.True(new AdminVerifier().AdminLogin(name, "secret", 2));

            // Copies the login's auth cookie into a new request, so GetCurrentAdmin and
            // CheckCookie read the ticket the login issued.
            Data.FakeRequest(login.Response.Cookies[AdminVerifier.CookieName]);
            var admin = AdminVerifier.GetCurrentAdmin();
            Assert.Equal(name, admin.AdminName);
            Assert.True(AdminVerifier.CheckCookie());
        }

        [Fact]
        public void SessionTicketsOfAdminsAndMembersExpireWithTheSession()
        {
            string name = Data.Unique("admin");
            HttpContext admin = Data.FakeRequest();
            Assert.True(new AdminHandler().AddNewAdmin(name, "secret"));
            Assert.True(new AdminVerifier().AdminLogin(name, "secret", 0));
            User user = Data.User();
            HttpContext member = Data.FakeRequest();
            Assert.Equal(user.UserID, UserVerifier.UserLogin(user.AccountName, "pw", 0));

            // Both tickets are still within their lifetime here, so the admin check passes and the
            // member ID comes back.
            Data.FakeRequest(admin.Response.Cookies[AdminVerifier.CookieName], member.Response.Cookies[UserVerifier.CookieName]);
            Assert.True(AdminVerifier.CheckCookie());
            Assert.Equal(user.UserID, UserVerifier.GetCurrentUserID());

            // The same tickets as a cookie copied an hour ago would carry them.
            Data.FakeRequest(HourOld(admin, AdminVerifier.CookieName), HourOld(member, UserVerifier.CookieName));
            // With expired tickets, CheckCookie answers false and GetCurrentUserID answers 0
            // rather than throwing.
            Assert.False(AdminVerifier.CheckCookie());
            Assert.Equal(0, UserVerifier.GetCurrentUserID());
        }

        /// <summary>
        /// Decrypts the ticket the login wrote and encrypts a new one with the same name and with
        /// its issue and expiry dates moved an hour back. It is non-persistent and has empty user
        /// data. If the original lifetime is under an hour, the moved expiry already lies in the
        /// past. For example, an expiry at now + 20 minutes becomes now - 40 minutes.
        /// </summary>
        private static HttpCookie HourOld(HttpContext login, string cookieName)
        {
            FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(login.Response.Cookies[cookieName].Value);
            return new HttpCookie(cookieName, FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, ticket.Name,
                ticket.IssueDate.AddHours(-1), ticket.Expiration.AddHours(-1), false, "")));
        }

        [Fact]
        public void AddNewAdminRefusesAnExistingNameAndModifyPwdNeedsTheOldPassword()
        {
            string name = Data.Unique("admin");
            Data.FakeRequest();
            AdminHandler handler = new AdminHandler();
            Assert.True(handler.AddNewAdmin(name, "one"));
            // The same name is refused a second time, and so is an empty name.
            Assert.False(handler.AddNewAdmin(name, "two"));
            Assert.False(handler.AddNewAdmin("", "two"));

            // RecordAdminLoginInfo gives the admin's ID here, which ModifyPwd needs in place of
            // the name.
            int id = new AdminVerifier().RecordAdminLoginInfo(name);
            Assert.False(handler.ModifyPwd(id, "wrong", "three"));
            Assert.True(handler.ModifyPwd(id, "one", "three"));
            // CheckAdminPwd confirms that the new password was actually stored.
            Assert.True(new AdminVerifier().CheckAdminPwd(name, "three"));
        }
    }
}
