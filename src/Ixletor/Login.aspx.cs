/*
 * Handles the login button by passing the entered name and password to the user verifier, with a
 * cookie lifetime of 7 or 0 days. A result of 0 reveals the forgotten-password label. Any other
 * result redirects to the path query value if IsLocalUrl accepts it, and otherwise to
 * Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
namespace BraviRa.Ixletor
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string path=Request.QueryString["path"];
            int days;
            if (checkBoxSaveCookie.Checked)
                days = 7;
            else
                days = 0;
            int result = BLL.UserVerifier.UserLogin(tbLogin.Text, tbAccountPwd.Text,days);
           
            switch (result)
            {
                case 0:
                    lbForgetPwd.Visible = true;
                    break;
                default:
                    if (path != null && IsLocalUrl(path))
                    {
                        Response.Redirect(path);
                    }
                    else
                    {
                        Response.Redirect("Default.aspx");
                    }
                    break;
            }
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            foreach (char c in url)
            {
                if (char.IsControl(c))
                    return false;
            }
            string path = url.Trim();
            if (path.StartsWith("~/"))
                path = path.Substring(1);
            // Protocol-relative or backslash-led paths can point browsers at another host, so they
            // are rejected.
            if (path.StartsWith("//") || path.StartsWith("/\\") || path.StartsWith("\\"))
                return false;
            Uri absolute;
            return !Uri.TryCreate(path, UriKind.Absolute, out absolute);
        }
    }
}
