/*
 * Registers a user from the form fields. On success it logs the user in and moves on to
 * MyIxletor.aspx; on failure it stays on the page and shows a notice. Page_Load redirects every
 * request to the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BraviRa.Ixletor
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("~/");
        }

        protected void btnRegister_Click(object sender, EventArgs e)
        {//注册按钮
            Models.User user = new Models.User() { 
                AccountName = tbAccountName.Text,
                AccountPassword = tbPassword.Text,
                Phone = tbPhone.Text,
                UserName = tbUserName.Text,
                StudentsNo = tbStudentsNo.Text,
            };
            BLL.UserHandler handler = new BLL.UserHandler();
            // The returned ID alone decides between logging in and showing the notice.
            int userID = handler.ForeRegisterUser(user);
            // Only a positive user ID counts as success; zero or less keeps the page and shows the
            // notice.
            if (userID > 0)
            {
                // Login reuses the account name and password just typed into the form, so it has
                // to come after registration succeeds.
                BLL.UserVerifier.UserLogin(user.AccountName, user.AccountPassword, 0);
                Response.Redirect("MyIxletor.aspx");
            }
            else
                lbNotice.Text = "注册失败，可能是用户名已经被注册过，换一个用户名试一试";
        }
    }
}
