/*
 * Admin page for adding or editing one user. The text in lbActionInfo is the mode flag: the
 * add-user marker means insert, anything else means update. lbUserID carries the user's ID across
 * postbacks; BindData prefers it over the "ID" query string and switches to add mode when neither
 * yields an ID. After a successful insert the new ID goes into the label, so later submits update
 * that user instead of inserting again. Three link buttons act as tabs, showing one of the edit,
 * item-list and order-list panels. The two list controls get the user ID on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public partial class UserDetail : System.Web.UI.Page
    {
        private UserHandler userHandler = new UserHandler();
        private CollegeHandler collegeHandler = new CollegeHandler();
        private DormHandler dormHandler = new DormHandler();
        /// <summary>
        /// Query string key that supplies the user ID when the ID label is still empty.
        /// </summary>
        private string QueryName = "ID";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Lists are filled before BindData so it can select the user's stored college and
                // dorm in them.
                BindLists();
                BindData();
                PanelItemList.Visible = false;
                PanelOrderList.Visible = false;
                this.ViewItemList.CssClass = "ClickOut";
                this.ViewOrderList.CssClass = "ClickOut";
                this.ModifyUser.CssClass = "ClickOn";
                // BindData has just set the mode; in add mode the item and order tabs are hidden
                // because a new user has neither.
                if (this.lbActionInfo.Text == "添加用户信息")
                {
                    this.ViewItemList.Visible = false;
                    this.ViewOrderList.Visible = false;
                    this.ModifyUser.Text = "添加用户信息";
                    this.ViewItemList.Visible = false;
                    this.ViewOrderList.Visible = false;
                }
                else
                {
                    this.ModifyUser.Text = this.lbActionInfo.Text;
                }
            }
            // Runs on every request, postbacks included, so the embedded lists always get the user
            // currently held in the label.
            ItemList1.UserID = StringHelper.getNumFromString(lbUserID.Text);
            OrderList1.UserID = StringHelper.getNumFromString(lbUserID.Text);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            User u = new User();
            u.AccountName = this.tbAccountName.Text;
            u.AccountPassword = this.tbAccountPassword.Text;
            u.Contact = this.tbContact.Text;
            u.Email = this.tbEmail.Text;
            u.ImageUrl = this.tbImageUrl.Text;
            u.Phone = this.tbPhone.Text;
            u.Remarks = this.tbRemarks.Text;
            u.StudentsNo = this.tbStudentsNo.Text;
            u.UserName = this.tbUserName.Text;
            u.OriginalID = this.tbOriginalID.Text;
            u.IsInfoOpen = this.CheckBoxIsInfoOpen.Checked;
            u.CollegeID = StringHelper.getNumFromString(this.ListCollege.SelectedValue);
            u.DormID = StringHelper.getNumFromString(this.ListDorm.SelectedValue);

            // Optional fields are assigned only when their box is non-empty; blank ones keep the
            // User object's default.
            if (this.tbRoomNum.Text.Length > 0)
                u.RoomNum = StringHelper.getNumFromString(this.tbRoomNum.Text);
            if (this.tbBirthDay.Text.Length > 0)
                u.Birthday = StringHelper.getDateTimeFromString(this.tbBirthDay.Text);
            if (this.tbRegisterDate.Text.Length > 0)
                u.RegisterDate = StringHelper.getDateTimeFromString(this.tbRegisterDate.Text);
            string action = this.lbActionInfo.Text;
            // The mode label decides between insert and update; any text other than the add marker
            // is treated as an update.
            if (action == "添加用户信息")
            {
                int insertID = userHandler.InsertUser(u);

                // InsertUser returning 0 is taken as failure; any other value is the new user's
                // ID.
                if (insertID != 0)
                {
                    lbNotice.Text = "添加新用户成功，现在可以继续添加新用户。";
                    this.btnAddNew.Visible = true;
                    // Storing the new ID and rebinding reloads the saved user and sets the label
                    // to edit mode, so a second submit updates this user rather than adding a
                    // duplicate.
                    lbUserID.Text = insertID.ToString();
                    BindData();
                }
                else
                    lbNotice.Text = "添加出错，请查找原因，并再次尝试";
            }
            else
            {
                int userID;
                // If the label doesn't parse, userID stays 0.
                int.TryParse(lbUserID.Text, out userID);
                u.UserID = userID;
                int result = userHandler.UpdateUserDetail(u);
                // Success means the handler returns the same ID it was given, e.g. updating user
                // 12 must return 12; otherwise the form is reloaded from the store.
                if (userID == result)
                {
                    lbNotice.Text = "修改成功";
                }
                else
                {
                    BindData();
                    lbNotice.Text = "修改失败，请查找原因，并再次尝试";
                }
            }
            
        }
        /// <summary>
        /// Cancel discards edits by reloading the stored user, or resets to add mode when there is
        /// no ID.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// Resets the page's controls through PageHelper and marks the page as adding a new user.
        /// </summary>
        protected void BindNullData()
        {
            PageHelper.ClearControls(this.Page);
            this.lbActionInfo.Text = "添加用户信息";
        }

        protected void BindLists()
        {
            collegeHandler.BindToListControl( this.ListCollege );
            dormHandler.BindToListControl( this.ListDorm );
        }

        protected void BindData()
        {
            string userID = "";
            // The label wins over the query string, so after an insert the new ID is used rather
            // than the missing or old query value.
            if (this.lbUserID.Text != "") userID = this.lbUserID.Text;
            else userID = Request.QueryString[QueryName];
            if (userID == "添加用户信息" || string.IsNullOrEmpty(userID))
            {
                this.BindNullData();
                this.lbActionInfo.Text = "添加用户信息";
            }
            else
            {
                int id;
                // A non-numeric ID leaves id at 0, which then goes to GetUserByID like any other
                // value.
                int.TryParse(userID, out id);

                User activeUser = userHandler.GetUserByID(id);
                if (activeUser != null)
                {
                    this.lbActionInfo.Text = "修改用户信息";
                    this.lbUserID.Text = activeUser.UserID.ToString();
                    this.tbAccountName.Text = activeUser.AccountName;
                    this.tbAccountPassword.Text = activeUser.AccountPassword;
                    this.tbContact.Text = activeUser.Contact;
                    this.tbEmail.Text = activeUser.Email;
                    this.tbImageUrl.Text = activeUser.ImageUrl;
                    this.tbPhone.Text = activeUser.Phone;
                    this.tbRemarks.Text = activeUser.Remarks;
                    this.tbUserName.Text = activeUser.UserName;
                    this.tbStudentsNo.Text = activeUser.StudentsNo;
                    this.tbOriginalID.Text = activeUser.OriginalID;
                    // Dates are written as eight digits, year then month then day, the same format
                    // btnSelectToday uses.
                    tbRegisterDate.Text = activeUser.RegisterDate.ToString("yyyyMMdd");

                    // Nullable fields are copied only when they have a value; otherwise the
                    // control keeps its current content.
                    if (activeUser.RoomNum != null)
                        this.tbRoomNum.Text = activeUser.RoomNum.ToString();
                    if (activeUser.IsInfoOpen != null)
                        this.CheckBoxIsInfoOpen.Checked = activeUser.IsInfoOpen.Value;
                    if (activeUser.CollegeID != null)
                        this.ListCollege.SelectedValue = activeUser.CollegeID.ToString();
                    if (activeUser.DormID != null)
                        this.ListDorm.SelectedValue = activeUser.DormID.ToString();
                    if (activeUser.Birthday != null)
                        tbBirthDay.Text = activeUser.Birthday.Value.ToString("yyyyMMdd"); 
                }
                else
                {
                    BindNullData();
                    lbNotice.Text += "请检查用户ID";
                    // The redirect ends the response, so the notice text set just above is never
                    // shown to the admin.
                    Response.Redirect("Error.aspx");
                }
            }
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // Reloading without the ID query string starts a fresh request with an empty ID label,
            // so the page opens in add mode.
            Response.Redirect("UserDetail.aspx");
        }
        protected void btnSelectToday_Click(object sender, EventArgs e)
        {
            this.tbRegisterDate.Text = DateTime.Today.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Each tab handler shows exactly one panel and gives only its own button the ClickOn
        /// class.
        /// </summary>
        protected void ModifyUser_Click(object sender, EventArgs e)
        {
            this.PanelItemList.Visible = false;
            this.PanelOrderList.Visible = false;
            this.PanelModify.Visible = true;
            this.ViewItemList.CssClass = "ClickOut";
            this.ViewOrderList.CssClass = "ClickOut";
            this.ModifyUser.CssClass = "ClickOn";
            
        }
        protected void ViewItemList_Click(object sender, EventArgs e)
        {
            this.PanelItemList.Visible = true;
            this.PanelOrderList.Visible = false;
            this.PanelModify.Visible = false;
            this.ViewItemList.CssClass = "ClickOn";
            this.ViewOrderList.CssClass = "ClickOut";
            this.ModifyUser.CssClass = "ClickOut";
        }
        protected void ViewOrderList_Click(object sender, EventArgs e)
        {
            this.PanelItemList.Visible = false;
            this.PanelOrderList.Visible = true;
            this.PanelModify.Visible = false;
            this.ViewItemList.CssClass = "ClickOut";
            this.ViewOrderList.CssClass = "ClickOn";
            this.ModifyUser.CssClass = "ClickOut";
        }
    }
}
