namespace BraviRa.Models
{
    /// <summary>
    /// 预约单中一种物品的明细
    /// </summary>
    public class BookingDetailItem
    {
        public int ItemInfoID { get; set; }
        public string ItemInfoName { get; set; }
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal SubTotalPrice { get; set; }
    }
}
