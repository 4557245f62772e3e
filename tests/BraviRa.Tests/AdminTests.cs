using System.Web;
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
            Assert.False(new AdminVerifier().AdminLogin(name, "wrong", 0));
            Assert.Empty(login.Response.Cookies);
            Assert.True(new AdminVerifier().AdminLogin(name, "secret", 2));

            Data.FakeRequest(login.Response.Cookies[AdminVerifier.CookieName]);
            var admin = AdminVerifier.GetCurrentAdmin();
            Assert.Equal(name, admin.AdminName);
            Assert.True(AdminVerifier.CheckCookie());
        }

        [Fact]
        public void AddNewAdminRefusesAnExistingNameAndModifyPwdNeedsTheOldPassword()
        {
            string name = Data.Unique("admin");
            Data.FakeRequest();
            AdminHandler handler = new AdminHandler();
            Assert.True(handler.AddNewAdmin(name, "one"));
            Assert.False(handler.AddNewAdmin(name, "two"));
            Assert.False(handler.AddNewAdmin("", "two"));

            int id = new AdminVerifier().RecordAdminLoginInfo(name);
            Assert.False(handler.ModifyPwd(id, "wrong", "three"));
            Assert.True(handler.ModifyPwd(id, "one", "three"));
            Assert.True(new AdminVerifier().CheckAdminPwd(name, "three"));
        }
    }
}
