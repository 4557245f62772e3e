/*
 * Business layer for bookings: each instance owns one BraviRaDataContext, and every query and
 * update goes through it. The list methods return deferred queries. Their SQL runs only when the
 * caller enumerates them, against this handler's context. HandleTheBooking and ExpireBookings
 * change entities loaded through that context, then call SubmitChanges to write them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using BraviRa.Models;

namespace BraviRa.BLL
{
    /// <summary>
    /// 预约单业务处理
    /// </summary>
    public class BookingHandler
    {
        /// <summary>
        /// Entities read through this context are tracked by it, so the SubmitChanges calls below
        /// write changes made to them here.
        /// </summary>
        BraviRaDataContext db = new BraviRaDataContext();

        public static string GetStatusName(int statusCode)
        {
            return StatusMapper.ConvertToDisplayName(typeof(BookingStatusEnum), statusCode);
        }

        public static void BindBookingStatusList(ListControl listCtrl)
        {
            StatusMapper.BindStatusEnumToListCtrl(listCtrl, typeof(BookingStatusEnum));
        }

        /// <summary>
        /// 用户的预约单，最新的在前
        /// </summary>
        public IQueryable<Booking> GetBookingListByUserID(int userID)
        {
            // Bookings with equal Addtime come back in no set order.
            return db.Bookings.Where(b => b.UserID == userID).OrderByDescending(b => b.Addtime);
        }

        /// <summary>
        /// 按状态获取预约单，statusID为-1表示全部
        /// </summary>
        public IQueryable<Booking> GetBookingListByStatus(int statusID)
        {
            IQueryable<Booking> bookings = db.Bookings;
            // Any value other than -1 is compared as it is, even one outside BookingStatusEnum,
            // and may then match nothing.
            if (statusID != -1)
                bookings = bookings.Where(b => b.Status == statusID);
            return bookings.OrderByDescending(b => b.Addtime);
        }

        public Booking GetBookingByBookingID(int bookingID)
        {
            // ID is the primary key, so at most one row matches; an unknown ID gives null.
            return db.Bookings.Where(b => b.ID == bookingID).SingleOrDefault();
        }

        /// <summary>
        /// 预约单的明细（按二手价计），同时给出总价和备注
        /// </summary>
        public IEnumerable<BookingDetailItem> GetBookingDetailIteminfoList(int bookingID, out decimal totalPrice, out string remarks)
        {
            // The first ToList runs the query. Each link row then becomes a BookingDetailItem
            // built in memory from its ItemInfoID and Quantity.
            List<BookingDetailItem> list = db.Booking_ItemInfos.Where(bi => bi.BookingID == bookingID).ToList()
                .Select(bi => new BookingDetailItem(bi.ItemInfoID, bi.Quantity)).ToList();
            // Lines of 12.5 and 30 give 42.5; a booking with no lines gives 0.
            totalPrice = list.Sum(d => d.SubTotalPrice);
            Booking booking = GetBookingByBookingID(bookingID);
            remarks = booking == null ? null : booking.Remarks;
            return list;
        }

        /// <summary>
        /// 设置预约单状态，记下处理时间并在备注后追加说明
        /// </summary>
        public void HandleTheBooking(int bookingID, BookingStatusEnum status, string extraRemark)
        {
            Booking booking = GetBookingByBookingID(bookingID);
            // An unknown ID returns without saving anything.
            if (booking == null)
                return;
            booking.Status = (int)status;
            booking.CheckedTime = DateTime.Now;
            // Appended with no separator: Remarks "Paid" plus "; late" gives "Paid; late". A null
            // Remarks counts as empty.
            booking.Remarks = booking.Remarks + extraRemark;
            db.SubmitChanges();
        }

        /// <summary>
        /// 审核后超过指定天数的预约单置为过期
        /// </summary>
        public void ExpireBookings(int days)
        {
            // With days = 7, a booking checked 8 days ago falls before the deadline and expires,
            // while one checked 6 days ago stays Checked. A NULL CheckedTime never passes the
            // comparison.
            DateTime deadline = DateTime.Now.AddDays(-days);
            var bookings = db.Bookings.Where(b => b.Status == (int)BookingStatusEnum.Checked && b.CheckedTime < deadline);
            foreach (Booking booking in bookings)
                booking.Status = (int)BookingStatusEnum.CheckedAndExpired;
            db.SubmitChanges();
        }
    }
}
