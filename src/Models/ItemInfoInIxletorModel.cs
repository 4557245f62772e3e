/*
 * Flattens one item record into a view model: it copies the record's fields, rounds the second
 * price, and computes on-sale stock and booked quantity from the related units and bookings. The
 * constructor reads itemInfo.Category, Items and Booking_ItemInfos, so these must be loaded or
 * loadable when it runs.
 */
using System;
using System.Linq;
using System.Web;

namespace BraviRa.Models {
    public class ItemInfoInIxletorModel {
        public int ItemInfoID { get; set; }
        public int CategoryID { get; set; }
        public string ItemInfoName { get; set; }
        public string CategoryName { get; set; }
        public decimal DiscountedPrice { get; set; }
        public int Quantity { get; set; }
        public string Publisher { get; set; }
        public decimal OriginalPrice { get; set; }
        public int BookedQuantity { get; set; }
        public int Type { get; set; }
        public bool IsRecommanded { get; set; }

        public ItemInfoInIxletorModel(ItemInfo itemInfo) {
            ItemInfoID = itemInfo.ItemInfoID;
            CategoryID = itemInfo.CategoryID;
            Publisher = itemInfo.Publisher;
            CategoryName = itemInfo.Category.CategoryName;
            // Decimal.Round with two places uses banker's rounding by default, so 12.345 becomes
            // 12.34 and 12.355 becomes 12.36.
            DiscountedPrice = Decimal.Round(itemInfo.SecondPrice, 2);
            ItemInfoName = itemInfo.ItemName;
            // Only units on sale are counted; units in orders, sold or given back are not.
            Quantity = itemInfo.Items.Where(i => i.Status == (int)ItemStatusEnum.OnSale).Count();
            OriginalPrice = itemInfo.OriginalPrice;
            // Only new and checked bookings count; with no matching rows the sum is 0.
            BookedQuantity = itemInfo
                .Booking_ItemInfos
                .Where(b => b.Booking.Status == (int)BookingStatusEnum.Checked || b.Booking.Status == (int)BookingStatusEnum.NewlyBooked)
                .Select(b => b.Quantity)
                .Sum();
            Type = itemInfo.Type;
            IsRecommanded = itemInfo.IsRecommanded;
        }

        /// <summary>
        /// This parameterless constructor leaves every property at its default, with zero
        /// quantities and prices, false flags and null strings.
        /// </summary>
        public ItemInfoInIxletorModel() { }
    }
}
