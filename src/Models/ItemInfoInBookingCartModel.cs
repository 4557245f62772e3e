/*
 * Builds one booking-cart line by loading the item through ItemInfoHandler and copying its name,
 * its category name and its SecondPrice as the unit price.
 */
using System.Web;
using BraviRa.BLL;

namespace BraviRa.Models
{
  public class ItemInfoInBookingCartModel
  {
    public int ItemInfoID { get; set; }
    public string ItemInfoName { get; set; }
    public string CategoryName { get; set; }
    public int Quantity { get; set; }
    public decimal UnitPrice { get; set; }
    public decimal SubTotalPrice { get; set; }

    private ItemInfoInBookingCartModel() { }

    public ItemInfoInBookingCartModel(int itemInfoID, int quantity)
    {
      ItemInfoID = itemInfoID;
      Quantity = quantity;
      ItemInfoHandler handler = new ItemInfoHandler();
      ItemInfo itemInfo = handler.GetItemInfoByID(itemInfoID);
      ItemInfoName = itemInfo.ItemName;
      CategoryName = itemInfo.Category.CategoryName;
      UnitPrice = itemInfo.SecondPrice;
      // For example, a quantity of 3 at a unit price of 12.50 gives 37.50; the int is widened to
      // decimal first.
      SubTotalPrice = quantity * UnitPrice;
    }

  }
}
