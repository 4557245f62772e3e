/*
 * Keeps an admin cart of item IDs in a cookie, as a string of IDs each followed by '|', such as
 * "12|34|". Each change reads the request cookie, edits its value and writes it into the response
 * cookies. GetCurrentCart splits the value and resolves each ID to an ItemInCartModel through
 * ItemHandler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraviRa.Components;
using BraviRa.Models;

namespace BraviRa.BLL
{
    public static class PurchaseCart
    {
        static readonly string CartCookieName = CookieNameList.CookieNameAdminCart;

        /// <summary>
        /// 添加物品到购物车中
        /// </summary>
        /// <param name="itemID"></param>
        public static void AddToCart(int itemID)
        {
            HttpCookie reqCookie;
            // When no cookie was sent, the cart starts from a new empty cookie.
            if (HttpContext.Current.Request.Cookies[CartCookieName] == null)
            {
                reqCookie = new HttpCookie(CartCookieName, "");
            }
            else
            {
                reqCookie = HttpContext.Current.Request.Cookies[CartCookieName];
            }

            // "12|34|".Split('|') gives "12", "34" and "". Contains compares exact strings, so an
            // ID already present is not appended again.
            string[] orig = reqCookie.Value.Split('|');
            if (!orig.Contains(itemID.ToString()))
            {
                reqCookie.Value = reqCookie.Value + itemID.ToString() + "|";
                HttpContext.Current.Response.Cookies.Add(reqCookie);
            }

        }


        /// <summary>
        /// 清除购物车
        /// </summary>
        public static void ClearCart()
        {
            // Only acts if the cookie was sent. It empties the value and does not expire the
            // cookie.
            if (HttpContext.Current.Request.Cookies[CartCookieName] != null)
            {
                HttpCookie reqCookie = HttpContext.Current.Request.Cookies[CartCookieName];
                reqCookie.Value = "";

                HttpContext.Current.Response.Cookies.Add(reqCookie);
            }
        }

        /// <summary>
        /// 获取购物车中的物品列表
        /// </summary>
        /// <returns></returns>
        public static List<ItemInCartModel> GetCurrentCart()
        {
            // Returns null, not an empty list, when there is no cookie, so callers must handle
            // null.
            if (HttpContext.Current.Request.Cookies[CartCookieName] != null)
            {
                ItemHandler ih = new ItemHandler();

                HttpCookie reqCookie = HttpContext.Current.Request.Cookies[CartCookieName];
                List<ItemInCartModel> returnList = new List<ItemInCartModel>();

                string[] itemIDgroup = reqCookie.Value.Split('|');
                foreach (string itemIDstr in itemIDgroup)
                {
                    int itemID = StringHelper.getNumFromString(itemIDstr);

                    // Segments that yield 0 are skipped.
                    if (itemID != 0)
                    {
                        var item = ih.GetItemInCartEntityByID(itemID);
                        // IDs that ItemHandler cannot resolve are left out of the result but stay
                        // in the cookie.
                        if (item != null) returnList.Add(item);
                    }
                }

                return returnList;
            }
            return null;
        }

        /// <summary>
        /// 从购物车中删除某个物品
        /// </summary>
        /// <param name="itemID"></param>
        public static void RemoveFromCart(int itemID)
        {
            if (HttpContext.Current.Request.Cookies[CartCookieName] != null)
            {
                HttpCookie reqCookie = HttpContext.Current.Request.Cookies[CartCookieName];
                string strTemp = "";

                // Every segment except the removed ID is written back with a '|' after it,
                // including the trailing empty one. Example: removing 12 from "12|34|" gives
                // "34||".
                string[] itemIDgroup = reqCookie.Value.Split('|');
                foreach (string strItemID in itemIDgroup)
                {
                    if (strItemID != itemID.ToString()) strTemp += strItemID + "|";
                }

                reqCookie.Value = strTemp;
                HttpContext.Current.Response.Cookies.Add(reqCookie);
            }
        }
    }
}
