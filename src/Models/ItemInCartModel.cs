/*
 * Plain settable properties with no logic or checks; any value, including null names, is kept as
 * set.
 */
namespace BraviRa.Models
{
    /// <summary>
    /// 物品个体在购物车及退还列表中的显示数据
    /// </summary>
    public class ItemInCartModel
    {
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public string CategoryName { get; set; }
        public int ItemStatusID { get; set; }
        public decimal Price { get; set; }
        public decimal CostPrice { get; set; }
    }
}
