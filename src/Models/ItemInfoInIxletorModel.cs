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
            // Decimal.Round defaults to banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes
            // 2.36.
            DiscountedPrice = Decimal.Round(itemInfo.SecondPrice, 2);
            ItemInfoName = itemInfo.ItemName;
            // Only units with Status 0 are counted, so units reserved by bookings are excluded.
            Quantity = itemInfo.Items.Where(i => i.Status == 0).Count();
            OriginalPrice = itemInfo.OriginalPrice;
            // Only bookings with Status 0 or 1 count; with no matching rows the sum is 0.
            BookedQuantity = itemInfo
                .Booking_ItemInfos
                .Where(b => b.Booking.Status == 1 || b.Booking.Status == 0)
                .Select(b => b.Quantity)
                .Sum();
            Type = itemInfo.Type;
            IsRecommanded = itemInfo.IsRecommanded;
        }

        public ItemInfoInIxletorModel() { }
    }
}
