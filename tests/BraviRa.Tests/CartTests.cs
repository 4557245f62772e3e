/*
 * Checks the two carts. The booking cart holds lines of item descriptions with a quantity and a
 * unit price, and keeps a running unit count and total. The purchase cart keeps the chosen item
 * IDs in a pipe-separated cookie. The purchase tests seed the request cookie, call one cart
 * method, then read the response cookie to see what was written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraviRa.BLL;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class CartTests
    {
        [Fact]
        public void BookingCartKeepsCountAndTotalInStepWithItsLines()
        {
            Data.FakeRequest();
            Category category = Data.Category("购物车");
            ItemInfo book = Data.ItemInfo(category.CategoryID, "线性代数", ItemInfoType.SecondBook, 12.5m);
            ItemInfo lamp = Data.ItemInfo(category.CategoryID, "台灯", ItemInfoType.SecondItem, 2m);

            // 3, then -1, then set to 5 leaves 5 books. With 1 lamp that is 6 units, and the total
            // is 5 × 12.5 + 2 = 64.5.
            BookingCart.AddToCart(book.ItemInfoID, 3, 12.5m);
            BookingCart.AddToCart(book.ItemInfoID, -1, 12.5m);
            BookingCart.SetItemInfoCount(book.ItemInfoID, 5, 12.5m);
            BookingCart.AddToCart(lamp.ItemInfoID, 1, 2m);
            Assert.Equal(6, BookingCart.ItemCountInCart);
            Assert.Equal(64.5m, BookingCart.TotalPriceInCart);

            ItemInfoInBookingCartModel line = BookingCart.GetCartData().Single(l => l.ItemInfoID == book.ItemInfoID);
            Assert.Equal("线性代数", line.ItemInfoName);
            Assert.Equal(category.CategoryName, line.CategoryName);
            Assert.Equal(5, line.Quantity);
            Assert.Equal(62.5m, line.SubTotalPrice);

            // Removing the book line takes away its 5 units and 62.5, which leaves the lamp's 1
            // and 2.
            BookingCart.RemoveFromCart(book.ItemInfoID, 12.5m);
            Assert.Equal(1, BookingCart.ItemCountInCart);
            Assert.Equal(2m, BookingCart.TotalPriceInCart);
            BookingCart.ClearCart();
            Assert.Equal(0, BookingCart.ItemCountInCart);
            Assert.Equal(0m, BookingCart.TotalPriceInCart);
            Assert.Empty(BookingCart.GetCartData());
        }

        [Fact]
        public void PurchaseCartKeepsEachIdOnceAndRemovesAndClears()
        {
            User seller = Data.User();
            ItemInfo info = Data.ItemInfo(Data.Category("采购").CategoryID, "字典", ItemInfoType.SecondBook);
            int first = Data.Item(info.ItemInfoID, seller.UserID, ItemStatusEnum.OnSale).ItemID;
            int second = Data.Item(info.ItemInfoID, seller.UserID, ItemStatusEnum.OnSale).ItemID;
            string name = CookieNameList.CookieNameAdminCart;

            // The incoming cookie already holds first, so adding first again writes no response
            // cookie at all.
            HttpContext request = Data.FakeRequest(new HttpCookie(name, first + "|"));
            PurchaseCart.AddToCart(first);
            Assert.DoesNotContain(name, request.Response.Cookies.AllKeys);
            PurchaseCart.AddToCart(second);
            // Each ID is followed by a pipe, so second is appended after "first|".
            Assert.Equal(first + "|" + second + "|", request.Response.Cookies[name].Value);

            Data.FakeRequest(new HttpCookie(name, first + "|" + second + "|"));
            List<ItemInCartModel> cart = PurchaseCart.GetCurrentCart();
            Assert.Equal(new[] { first, second }, cart.Select(i => i.ItemID));
            Assert.Equal("字典", cart[0].ItemName);

            request = Data.FakeRequest(new HttpCookie(name, first + "|" + second + "|"));
            PurchaseCart.RemoveFromCart(first);
            // After removing first, the value is second followed by two pipes, as asserted.
            Assert.Equal(second + "||", request.Response.Cookies[name].Value);
            PurchaseCart.ClearCart();
            // Clearing writes the cookie back with an empty value rather than leaving the old
            // list.
            Assert.Equal("", request.Response.Cookies[name].Value);

            Data.FakeRequest();
            // With no cart cookie in the request, GetCurrentCart returns null rather than an empty
            // list.
            Assert.Null(PurchaseCart.GetCurrentCart());
        }
    }
}
