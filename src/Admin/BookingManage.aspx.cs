/*
 * Backs an admin page that lists bookings filtered by status and lets an operator approve or
 * cancel one booking. The status drop-down drives BindData, which turns each booking from
 * BookingHandler into a flat row for the ListView. Picking a row runs BindBookingDetail, which
 * fills the detail panel and gives both action buttons the booking id.
 * btnBookingHandling_OnCommand then updates that booking and rebinds both views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.Admin
{
    public partial class BookingManage : System.Web.UI.Page
    {

        BookingHandler bookingHandler = new BookingHandler();


        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request relies on view state to keep the list and the
            // chosen status across postbacks, so each event handler rebinds for itself.
            if (!IsPostBack)
            {
                BindStatusList();
                BindData();
            }

        }

        protected void BindStatusList()
        {
            BookingHandler.BindBookingStatusList(ddlStatusList);

        }

        protected void ddlStatusList_Changed(object sender, EventArgs e)
        {
            BindData();
        }

        protected void BindData()
        {
            int statusID = StringHelper.getNumFromString(ddlStatusList.SelectedValue);
            // The anonymous rows keep only the columns the list shows, and the numeric status is
            // turned into a display name here.
            var bookings = from b in bookingHandler.GetBookingListByStatus(statusID)
                           select new
                           {
                               BookingID = b.ID,
                               UserName = b.User.UserName,
                               Status = BookingHandler.GetStatusName(b.Status),
                               BookingDate = b.Addtime,
                               ProcessDate = b.CheckedTime
                           };
            BookingListView.DataSource = bookings.ToList();
            BookingListView.DataBind();
        }

        protected void BookingListView_OnPagePropertiesChanged(object sender, EventArgs e)
        {
            BindData();
        }

        protected void BookingListView_OnItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == "getbookingdetail")
            {
                int bookingID = Convert.ToInt32(e.CommandArgument);
                BindBookingDetail(bookingID);
            }
        }

        protected void BindBookingDetail(int bookingID)
        {
            pnlBookingDetail.Visible = true;
            decimal totalPrice;
            string bookingremark;
            IEnumerable<BookingDetailItem> detailList = bookingHandler.GetBookingDetailIteminfoList(bookingID, out totalPrice, out bookingremark);
            rptBookItemInfoList.DataSource = detailList;
            rptBookItemInfoList.DataBind();
            // The remark is HTML-encoded, and then the encoded line-break tags are turned back
            // into real ones. This lets the breaks added by btnBookingHandling_OnCommand render,
            // while any other markup shows as plain text.
            lbBookingRemark.Text = HttpUtility.HtmlEncode(bookingremark ?? string.Empty).Replace("&lt;br /&gt;", "<br />");
            lbBookingTotalPrice.Text = string.Format("{0:c}", totalPrice);

            btnCancelBooking.CommandArgument = bookingID.ToString();
            btnCheckBooking.CommandArgument = bookingID.ToString();
            Booking booking = bookingHandler.GetBookingByBookingID(bookingID);
            // Only a newly booked booking can still be checked or cancelled; any other status
            // disables both buttons.
            if (booking.Status == (int)BookingStatusEnum.NewlyBooked)
            {
                btnCancelBooking.Enabled = true;
                btnCheckBooking.Enabled = true;
            }
            else
            {
                btnCancelBooking.Enabled = false;
                btnCheckBooking.Enabled = false;
            }
        }

        protected void btnExpireAll_Click(object sender, EventArgs e)
        {
            bookingHandler.ExpireBookings(2);
            BindData();
        }

        protected void btnBookingHandling_OnCommand(object sender, CommandEventArgs e)
        {
            int bookingId = Convert.ToInt32(e.CommandArgument);
            // Each note starts on a new line and ends with the current time, and the action word
            // is added per command below.
            string extraremark = "<br />" + this.tbAddBookingRemark.Text + " -于" + DateTime.Now.ToString();
            if (e.CommandName == "check")
            {
                bookingHandler.HandleTheBooking(bookingId, BookingStatusEnum.Checked, extraremark + "审核");
            }
            if (e.CommandName == "cancel")
            {
                bookingHandler.HandleTheBooking(bookingId, BookingStatusEnum.Cancelled, extraremark + "取消");
            }
            // Rebinding the detail first updates the remark and disables the buttons for the new
            // status; BindData then refreshes that booking's row in the list.
            BindBookingDetail(bookingId);
            BindData();
        }
    }
}
