/*
 * Keeps a session-scoped booking cart that maps an item-info ID to a quantity. A running item
 * count and a running total price are held under their own session keys. Every mutator updates the
 * dictionary and both totals together, in steps. Prices are not stored per entry, so the totals
 * stay consistent only when callers pass the same unitPrice for a given ID each time. ClearCart
 * resets all three values at once.
 */
using System.Collections.Generic;
using System.Web;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public class BookingCart
    {
        #region Const

        static readonly string cookieName = CookieNameList.CookieNameBookingCart;

        #endregion

        #region HttpContext.Current.Session store
        /// <summary>
        /// 以物品类型id和数量的对应关系储存当前的购物车物品list
        /// </summary>
        private static Dictionary<int, int> Cart
        {
            // Creates and stores the dictionary on first access in a session, so callers never see
            // null.
            get
            {
                if (HttpContext.Current.Session["BookingCart"] == null)
                    HttpContext.Current.Session["BookingCart"] = new Dictionary<int, int>();

                return HttpContext.Current.Session["BookingCart"] as Dictionary<int, int>;
            }
        }

        /// <summary>
        /// 购物车内货物数量
        /// </summary>
        public static int ItemCountInCart
        {
            get
            {
                // The first read seeds 0 into the session, so later += and -= work from a number.
                if (HttpContext.Current.Session["ItemCountInCart"] == null)
                    HttpContext.Current.Session["ItemCountInCart"] = 0;
                return System.Convert.ToInt32(HttpContext.Current.Session["ItemCountInCart"]);
            }
            set
            {
                HttpContext.Current.Session["ItemCountInCart"] = value;
            }
        }

        /// <summary>
        /// 购物车内物品总价值
        /// </summary>
        public static decimal TotalPriceInCart
        {
            get
            {
                // Seeds an int 0; Convert.ToDecimal turns it into a decimal on the way out.
                if (HttpContext.Current.Session["TotalPriceInCart"] == null) HttpContext.Current.Session["TotalPriceInCart"] = 0;
                return System.Convert.ToDecimal(HttpContext.Current.Session["TotalPriceInCart"]);
            }
            set
            {
                HttpContext.Current.Session["TotalPriceInCart"] = value;
            }
        }
        #endregion

        #region Session methods

        /// <summary>
        /// 添加某个物品类型到购物车中
        /// </summary>
        /// <param name="itemInfoID">物品类型ID</param>
        /// <param name="count">购买数量</param>
        public static void AddToCart(int itemInfoID, int count, decimal unitPrice)
        {
            // Negative counts are ignored. A count of 0 still adds an absent ID with quantity 0.
            if (count < 0) return;

            // Example: the cart holds {5: 2} and AddToCart(5, 3, 10m) is called. The count rises
            // by 3, the price rises by 30, and entry 5 becomes 5.
            ItemCountInCart += count;
            TotalPriceInCart += unitPrice * count;
            if (Cart.ContainsKey(itemInfoID))
                Cart[itemInfoID] = Cart[itemInfoID] + count;
            else
                Cart.Add(itemInfoID, count);
        }

        /// <summary>
        /// 根据物品类型从Session中删除该物品，该方法被QuickCreateReceipt.aspx调用
        /// </summary>
        /// <param name="itemInfoID">物品类型ID</param>
        public static void RemoveFromCart(int itemInfoID, decimal unitPrice)
        {

            // An unknown ID changes nothing. For a known ID, the stored quantity times the
            // supplied unitPrice is subtracted before the entry is removed.
            if (Cart.ContainsKey(itemInfoID))
            {
                ItemCountInCart -= Cart[itemInfoID];
                TotalPriceInCart -= unitPrice * Cart[itemInfoID];
                Cart.Remove(itemInfoID);
            }
        }

        /// <summary>
        /// 设置购物车中某类物品的数量，该方法被QuickCreateReceipt.aspx调用
        /// </summary>
        /// <param name="itemInfoID">物品类型ID</param>
        /// <param name="count">数量</param>
        public static void SetItemInfoCount(int itemInfoID, int count, decimal unitPrice)
        {
            if (count < 0) return;

            // Only the difference is applied. Example: a stored 4 set to 1 at 2.50 lowers the
            // count by 3 and adds (1 - 4) * 2.50 = -7.50 to the price.
            if (Cart.ContainsKey(itemInfoID))
            {
                ItemCountInCart = ItemCountInCart + count - Cart[itemInfoID];
                TotalPriceInCart += (count - Cart[itemInfoID]) * unitPrice;
                Cart[itemInfoID] = count;
            }
            else
            {
                Cart.Add(itemInfoID, count);
                ItemCountInCart += count;
                TotalPriceInCart += count * unitPrice;
            }
        }

        /// <summary>
        /// 返回当前购物车内的物品列表
        /// </summary>
        /// <returns>物品类型ID 购买数量</returns>
        public static IList<ItemInfoInBookingCartModel> GetCartData()
        {
            // Returns a new list built from the dictionary, in its enumeration order.
            IList<ItemInfoInBookingCartModel> ret = new List<ItemInfoInBookingCartModel>();
            foreach (int i in Cart.Keys)
            {
                ret.Add(new ItemInfoInBookingCartModel(i, Cart[i]));
            }

            return ret;
        }

        /// <summary>
        /// 清空购物车，主要供Session类型的购物车使用
        /// </summary>
        public static void ClearCart()
        {
            Cart.Clear();
            ItemCountInCart = 0;
            TotalPriceInCart = 0;
        }
        #endregion
    }
}
