/*
 * Admin page that searches users by keyword and edits, deletes or inserts them inline in a
 * ListView. Each handler ends by rebinding the list in one of two ways: through BindData, which
 * reruns the search with the search box text, or by binding directly to a search on the affected
 * user's ID. Outcomes of writes are shown in lbNotice, and AddNewUser redirects to UserDetail.aspx
 * instead.
 */
using System;
using System.Linq;
using BraviRa.Models;
using System.Web.UI;
using BraviRa.BLL;
using System.Web.UI.WebControls;

namespace BraviRa.Admin
{
    public partial class UserManage : System.Web.UI.Page
    {
        private UserHandler userHandler = new UserHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
                // Hides the list after binding, so the first view shows no users even if BindData
                // filled it.
                UserListView.Visible = false;
            }
        }

        /// <summary>
        /// 顶部关键词查找
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }

        protected void BindData()
        {
            string userKeyWord = tbUserSearch.Text;
            // An empty keyword hides the list instead of listing every user; whitespace-only text
            // is not empty here and is passed on as a search.
            if (userKeyWord.Length != 0)
            {
                var list = userHandler.GetUserList(userKeyWord);
                UserListView.DataSource = list.ToList();
                UserListView.DataBind();
                UserListView.Visible = true;
            }
            else
            {
                UserListView.Visible = false;
            }
        }

        protected void UserListView_OnPagePropertiesChanged(object sender, EventArgs e)
        {
            BindData();
        }

        #region ListView操作

        protected void UserListView_OnItemInserting(object sender, ListViewInsertEventArgs e)
        {
            User newUser = new User();
            newUser.Phone = ((TextBox)e.Item.FindControl("PhoneTextBox")).Text.Trim();
            newUser.StudentsNo = ((TextBox)e.Item.FindControl("StudentsNoTextBox")).Text.Trim();
            newUser.UserName = ((TextBox)e.Item.FindControl("UserNameTextBox")).Text.Trim();
            // A non-zero return is taken as success; the list is then rebound to a search that
            // uses the user's UserID as the keyword rather than the search box text.
            if (userHandler.InsertUser(newUser) != 0)
            {
                UserListView.DataSource = userHandler.GetUserList(newUser.UserID.ToString()).ToList();
                UserListView.DataBind();
                lbNotice.Text = "用户新建成功";
            }
            else
                lbNotice.Text = "用户新建失败";
        }

        protected void UserListView_OnItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
            int userID = (int)UserListView.DataKeys[e.ItemIndex].Value;
            int result = userHandler.DeleteUser(userID);
            // DeleteUser signals success by returning the same ID; any other value shows the
            // notice asking to confirm the user has no orders and no items in stock.
            if (result == userID)
                BindData();
            else lbNotice.Text = "用户删除错误，请先行确认此用户无订单无物品在库。";
        }

        protected void UserListView_OnItemUpdating(object sender, ListViewUpdateEventArgs e)
        {
            User newUser = new User();
            newUser.UserID = (int)UserListView.DataKeys[e.ItemIndex].Value;
            newUser.StudentsNo = ((TextBox)UserListView.Items[e.ItemIndex].FindControl("StudentsNoTextBox")).Text.Trim();
            newUser.UserName = ((TextBox)UserListView.Items[e.ItemIndex].FindControl("UserNameTextBox")).Text.Trim();
            newUser.Phone = ((TextBox)UserListView.Items[e.ItemIndex].FindControl("PhoneTextBox")).Text.Trim();
            if (userHandler.UpdateUser(newUser) != 0)
            {
                // Leaving edit mode before rebinding makes the row render in its display template
                // again.
                UserListView.EditIndex = -1;
                UserListView.DataSource = userHandler.GetUserList(newUser.UserID.ToString()).ToList();
                UserListView.DataBind();
                lbNotice.Text = "用户修改成功";
            }
            else
                lbNotice.Text = "用户修改失败";
        }

        protected void UserListView_OnItemEditing(object sender, ListViewEditEventArgs e)
        {
            // Setting EditIndex and rebinding switches that row to the edit template; without the
            // rebind the change would not show.
            UserListView.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void UserListView_OnItemCanceling(object sender, ListViewCancelEventArgs e)
        {
            UserListView.EditIndex = -1;
            BindData();
        }

        protected void SearchByKeyWord_Click(object sender, EventArgs e)
        {

        }

        protected void AddNewUser_Click(object sender, EventArgs e)
        {
            Response.Redirect("UserDetail.aspx");
        }

        #endregion

    }
}
