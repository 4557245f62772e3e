/*
 * Runs the signed-in user's account page. On first load it fills the college and dorm lists, the
 * profile form, and repeaters for bookings, items sold and items bought. Every data call reads the
 * UserID property, which sends visitors who are not signed in to the login page with a return
 * path. The submit button copies the form back onto the loaded user, may change the password,
 * saves, then rebinds. Clicking a booking shows its detail panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BraviRa.Models;
using BraviRa.BLL;
using BraviRa.Components;
using AjaxControlToolkit;

namespace BraviRa.Ixletor
{
    public partial class MyIxletor : System.Web.UI.Page
    {
        /// <summary>
        /// The user edited in btnUserDetailSubmit_Click is fetched from and saved through this same
        /// instance.
        /// </summary>
        private ItemHandler itemHandler = new ItemHandler();
        private UserHandler userHandler = new UserHandler();
        private BookingHandler bookingHandler = new BookingHandler();


        private int UserID
        {
            get
            {
                int userID = UserVerifier.GetCurrentUserID();
                // Zero means no one is signed in. Response.Redirect(string) also ends the
                // response, so the return below is not reached for such visitors.
                if (userID == 0)
                    Response.Redirect("~/Ixletor/Register.aspx?action=login&path=MyIxleTor.aspx");
                return userID;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, so postback handlers read what the user
            // typed rather than values reloaded from the database.
            if (!IsPostBack)
            {
                // The lists must be bound before BindUserDetail so that setting SelectedValue
                // finds the matching option.
                BindSelectLists();
                BindUserDetail();
                BindBookingList();
                BindSoldItemlist();
                BindBoughtList();
            }
        }

        protected void BindSelectLists()
        {
            CollegeHandler ch = new CollegeHandler();
            ch.BindToListControl(ListCollege);
            DormHandler dh = new DormHandler();
            dh.BindToListControl(ListDorm);
        }

        protected void BindUserDetail()
        {
            User u = userHandler.GetUserByID(UserID);
            if (u == null)
                return;
            lbUserID.Text = u.UserID.ToString();
            tbAccountName.Text = u.AccountName;
            if (u.Birthday.HasValue)
                tbBirthDay.Text = u.Birthday.Value.ToString("yyyyMMdd");
            tbContact.Text = u.Contact;
            tbEmail.Text = u.Email;
            tbImageUrl.Text = u.ImageUrl;
            tbPhone.Text = u.Phone;
            tbRemarks.Text = u.Remarks;
            if (u.RoomNum.HasValue)
                tbRoomNum.Text = u.RoomNum.Value.ToString();
            tbStudentsNo.Text = u.StudentsNo;
            tbUserName.Text = u.UserName;
            if (u.CollegeID.HasValue)
                ListCollege.SelectedValue = u.CollegeID.Value.ToString();
            if (u.DormID.HasValue)
                ListDorm.SelectedValue = u.DormID.Value.ToString();
        }

        protected void btnUserDetailSubmit_Click(object sender, EventArgs e)
        {
            User u = userHandler.GetUserByID(UserID);
            if (u == null)
                return;
            u.Phone = tbPhone.Text;
            u.UserName = tbUserName.Text;
            u.CollegeID = Convert.ToInt32(ListCollege.SelectedValue);
            u.DormID = Convert.ToInt32(ListDorm.SelectedValue);
            u.Email = tbEmail.Text;
            u.Contact = tbContact.Text;
            u.Remarks = tbRemarks.Text;
            u.ImageUrl = tbImageUrl.Text;
            u.RoomNum = StringHelper.getNumFromString(tbRoomNum.Text);
            u.Birthday = StringHelper.getDateTimeFromString(tbBirthDay.Text);

            string notice = "修改成功";
            // The password changes only if the new one is non-empty, both new entries match, and
            // the old entry equals the stored password. A failed attempt keeps the profile edits
            // but swaps in a warning notice. An empty new password leaves the password alone and
            // keeps the success notice.
            if (tbNewPassword.Text.Length > 0 && tbNewPassword.Text == tbReNewPassword.Text && tbOldPassword.Text==u.AccountPassword)
            {
                u.AccountPassword = tbNewPassword.Text;
            }
            else if (tbNewPassword.Text.Length > 0)
                notice = "资料已修改，密码未修改：原密码错误或两次输入的新密码不一致";
            // Profile fields are saved whether or not the password changed.
            userHandler.SubmitChanges();

            // Clears the password boxes so no password text stays in the form.
            tbOldPassword.Text = "";
            tbNewPassword.Text = "";
            tbReNewPassword.Text = "";

            lbNotice.Text = notice;
            // Rebinding shows the values as they were stored.
            BindUserDetail();

        }

        protected void BindBookingList()
        {
            rptBookingList.DataSource = bookingHandler.GetBookingListByUserID(UserID);
            rptBookingList.DataBind();
        }

        protected void rptBookingList_OnItemCommand(object sender, RepeaterCommandEventArgs e)
        {
           
            // The command argument carries the booking ID of the clicked row.
            if (e.CommandName == "getbookingdetail")
            {
                int bookingId = Convert.ToInt32(e.CommandArgument);
                BindBookingDetail(bookingId);
            }
        }

        protected void BindBookingDetail(int bookingID)
        {
            // The detail panel only appears once a booking has been chosen.
            pnlBookingDetail.Visible = true;
            decimal totalPrice;
            string remarks;
            // Besides returning the item lines, the handler fills in the booking's total price and
            // remarks through the out parameters.
            rptBookItemInfoList.DataSource = bookingHandler.GetBookingDetailIteminfoList(bookingID,out totalPrice,out remarks);
            rptBookItemInfoList.DataBind();
            lbBookingRemark.Text = remarks;
            // The {0:c} format shows the total as currency for the current culture, with symbol
            // and decimals.
            lbBookingTotalPrice.Text = String.Format("{0:c}", totalPrice);
        }

        protected string GetBookingStatusName(int statusCode)
        {
            return BookingHandler.GetStatusName(statusCode);
        }

        protected void BindSoldItemlist()
        {
            // Lists items for this user ID with the other filters left null, newest first, and
            // maps each status code to its display name.
            var list = from i in itemHandler.GetItems(UserID, null, null, null)
                       orderby i.AddTime descending
                       select new
                       {
                           i.AddTime,
                           i.CostPrice,
                           i.ItemInfo.ItemName,
                           i.ProcessDate,
                           i.Remarks,
                           Status = ItemHandler.GetStatusName(i.Status)
                       };
            rptSoldItemList.DataSource = list;
            rptSoldItemList.DataBind();
        }
        protected void BindBoughtList()
        {
            // The projection builds onto this query, so only the three shown fields reach the
            // repeater.
            IQueryable<Item> itemList = itemHandler.GetUserBoughtList(UserID);
            var query = from i in itemList
                        select new
                        {
                            ItemName = i.ItemInfo.ItemName,
                            Price = i.Price,
                            BoughtDate = i.ProcessDate,
                        };
            rptBoughtList.DataSource = query;
            rptBoughtList.DataBind();
        }
    }
}
