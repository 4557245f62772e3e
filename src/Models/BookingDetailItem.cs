/*
 * A booking line is the cart line type unchanged, with both arguments passed to its base
 * constructor.
 */
namespace BraviRa.Models
{
    /// <summary>
    /// 预约单中一种物品的明细，与预订车中的一行相同
    /// </summary>
    public class BookingDetailItem : ItemInfoInBookingCartModel
    {
        public BookingDetailItem(int itemInfoID, int quantity) : base(itemInfoID, quantity) { }
    }
}
