/*
 * Master page shared by the public pages: it shows either the login link or the signed-in user's
 * name, the category menu, a search box and a cart summary. Page_Load builds the menu once and
 * refreshes the user panel on every request. The cart totals wait until OnPreRender so they
 * include changes made by the content page's own events. GetPath rebuilds the current URL so that
 * login and logout can send the user back to the same page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BraviRa.BLL;

namespace BraviRa.Ixletor
{
    public partial class Ixletor : System.Web.UI.MasterPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the menu relies on view state.
            if (!this.IsPostBack)
            {
                GetCategoryList();
            }
            GetCurrentUserInfo();
            LoginHref.HRef = "login.aspx?path=" + Server.UrlEncode(GetPath());
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            BindCartInfo();
        }

        protected void GetCurrentUserInfo()//判断当前用户身份
        {
            int userID = UserVerifier.GetCurrentUserID();
            if (userID > 0)
            {
                PanelLogin.Visible = false;
                PanelUserInfo.Visible = true;
                UserHandler userHandler = new UserHandler();
                this.lbUserName.Text = HttpUtility.HtmlEncode(userHandler.GetUserNameByID(userID));
            }
            else
            {
                PanelLogin.Visible = true;
                PanelUserInfo.Visible = false;
            }
        }

        protected void btnLogOut_Click(object sender, EventArgs e)
        {
            UserVerifier.UserLogOut();
            PanelLogin.Visible = true;
            PanelUserInfo.Visible = false;
            Response.Redirect(GetPath());
        }

        protected void OnSearching(object sender, EventArgs e)
        {
            // Blank or whitespace-only input does nothing.
            if (tbSearch.Text.Trim().Length == 0)
                return;
            string url = "list.aspx?search=" + HttpUtility.UrlEncode(tbSearch.Text.Trim());
            Response.Redirect(url);
        }

        protected void GetCategoryList()//得到分类列表菜单
        {
            CategoryHandler handler = new CategoryHandler();
            ltCategoryList.Text = handler.GetIxletorCateListHTML();
        }

        protected void BindCartInfo()//得到购物车信息
        {
            lbItemCountInCart.Text = BookingCart.ItemCountInCart.ToString();
            lbItemTotalPriceInCart.Text = string.Format("{0:c}", BookingCart.TotalPriceInCart);
        }

        public string GetPath()
        {
            string path = "http://" + Request.ServerVariables["HTTP_HOST"] + Request.ServerVariables["PATH_INFO"] + "?" + Request.ServerVariables["QUERY_STRING"];
            if (path.EndsWith("?"))
            {
                path = path.Substring(0, path.Length - 1);
            }
            return path;
        }
    }
}
