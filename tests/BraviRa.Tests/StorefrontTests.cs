/*
 * Exercises the public storefront pages end to end: rows are inserted with Data, pages are fetched
 * and posted with Browser, and assertions read labels, links, URLs and cookies. LoggedIn posts the
 * login form that several tests start from. It leaves the browser on the page the login redirected
 * to, with the login cookie in its container. Checks against the database after a post use fresh
 * data contexts, so they read what the site wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class StorefrontTests
    {
        private const string Content = "ctl00$ContentPlaceHolder1$";

        private static Browser LoggedIn(User user, bool remember = false, string path = null)
        {
            Browser browser = new Browser();
            // The optional path goes in the query, escaped, as the target after login.
            browser.Get("Ixletor/login.aspx" + (path == null ? "" : "?path=" + Uri.EscapeDataString(path)));
            Dictionary<string, string> form = new Dictionary<string, string> { { Content + "tbLogin", user.AccountName }, { Content + "tbAccountPwd", user.AccountPassword } };
            if (remember)
                form[Content + "checkBoxSaveCookie"] = "on";
            browser.Post(form, Content + "btnLogin");
            return browser;
        }

        private static Cookie LoginCookie(Browser browser)
        {
            // Returns null when the site never set the cookie or has since removed or expired it.
            return browser.Cookies.GetCookies(new Uri(Browser.BaseUrl))[CookieNameList.CookieNameUserVerifyID];
        }

        [Fact]
        public void HomeShowsTheCategoriesAndTheRecommendedAndNewestItems()
        {
            // The angle brackets in the name check that the page HTML-encodes category names
            // (asserted below).
            Category category = Data.Category("首页<新>");
            ItemInfo info = Data.Add(new ItemInfo { ItemName = Data.Unique("推荐书"), CategoryID = category.CategoryID, ISBN = "1", OriginalPrice = 30m, FirstPrice = 20m, SecondPrice = 12m, IsRecommanded = true });
            Data.Item(info.ItemInfoID, Data.User().UserID, ItemStatusEnum.OnSale);

            Browser browser = new Browser();
            browser.Get("");
            Assert.EndsWith("/Ixletor/Default.aspx", browser.Url.AbsolutePath);
            Assert.Contains("list.aspx?id=" + category.CategoryID + "\">", browser.Html);
            Assert.Contains("首页&lt;新&gt;", browser.Html);
            Assert.DoesNotContain("首页<新>", browser.Html);
            // The recommended, on-sale item is expected to be linked exactly twice on the home
            // page.
            Assert.Equal(2, Regex.Matches(browser.Html, "Detail.aspx\\?id=" + info.ItemInfoID + "'>" + info.ItemName).Count);
            // A new browser has an empty cart, so the count reads "0".
            Assert.Equal("0", browser.Text("lbItemCountInCart"));
        }

        [Fact]
        public void CategoryListShowsTheCategoryWithItsChildrensItemsTwentyToAPage()
        {
            Category parent = Data.Category("列表");
            Category child = Data.Category("子类", parent.CategoryID);
            // 24 items in the parent plus 1 in the child make the 25 counted below. The first page
            // shows 20 and Next shows the other 5. Together they must equal all 25 links.
            List<ItemInfo> infos = Enumerable.Range(0, 24).Select(i => Data.ItemInfo(parent.CategoryID, Data.Unique("本类书"), ItemInfoType.SecondBook)).ToList();
            infos.Add(Data.ItemInfo(child.CategoryID, Data.Unique("子类书"), ItemInfoType.SecondBook));

            Browser browser = new Browser();
            browser.Get("Ixletor/list.aspx?id=" + parent.CategoryID);
            Assert.Equal(parent.CategoryName, browser.Text("lbCategoryName"));
            Assert.Equal("25", browser.Text("lbItemInfoNumber"));
            List<string> shown = Regex.Matches(browser.Html, "Detail.aspx\\?id=\\d+'>[^<]*").Cast<Match>().Select(m => m.Value).ToList();
            Assert.Equal(20, shown.Count);
            browser.Click("Next");
            Assert.Equal("25", browser.Text("lbItemInfoNumber"));
            shown.AddRange(Regex.Matches(browser.Html, "Detail.aspx\\?id=\\d+'>[^<]*").Cast<Match>().Select(m => m.Value));
            Assert.Equal(infos.Select(i => "Detail.aspx?id=" + i.ItemInfoID + "'>" + i.ItemName).OrderBy(l => l), shown.OrderBy(l => l));

            browser.Get("Ixletor/list.aspx?id=" + int.MaxValue);
            // An unknown category ID falls back to the all-categories label.
            Assert.Equal("所有类别", browser.Text("lbCategoryName"));
        }

        [Fact]
        public void SearchBoxListsTheMatchesAndABlankSearchStays()
        {
            string word = Data.Unique("搜");
            ItemInfo info = Data.ItemInfo(Data.Category("搜索").CategoryID, word + "词典", ItemInfoType.SecondBook);

            Browser browser = new Browser();
            browser.Get("Ixletor/Default.aspx");
            // A whitespace-only search stays on the home page instead of opening the list.
            browser.Post(new Dictionary<string, string> { { "ctl00$tbSearch", "  " } }, "ctl00$btbSearch");
            Assert.EndsWith("/Ixletor/Default.aspx", browser.Url.AbsolutePath);
            browser.Post(new Dictionary<string, string> { { "ctl00$tbSearch", word } }, "ctl00$btbSearch");
            Assert.EndsWith("/Ixletor/list.aspx", browser.Url.AbsolutePath);
            Assert.Equal(word, browser.Text("lbSearchQuery"));
            // The word is unique, so exactly one item matches.
            Assert.Equal("1", browser.Text("lbItemInfoNumber"));
            Assert.Contains("Detail.aspx?id=" + info.ItemInfoID + "'>" + info.ItemName, browser.Html);
        }

        [Fact]
        public void DetailShowsABooksPricesStockAndBookInfoAndHidesItForGoods()
        {
            User user = Data.User();
            Category category = Data.Category("详情");
            ItemInfo book = Data.Add(new ItemInfo { ItemName = "大学物理", CategoryID = category.CategoryID, ISBN = "9787111", Author = "张三", Publisher = "科学出版社", Version = "第二版", OriginalPrice = 30m, FirstPrice = 20m, SecondPrice = 12.5m });
            Data.Item(book.ItemInfoID, user.UserID, ItemStatusEnum.OnSale);
            Data.Item(book.ItemInfoID, user.UserID, ItemStatusEnum.SoldOut);
            Booking booking = Data.Add(new Booking { UserID = user.UserID, Addtime = DateTime.Now });
            Data.Add(new Booking_ItemInfo { BookingID = booking.ID, ItemInfoID = book.ItemInfoID, Quantity = 2 });

            Browser browser = new Browser();
            browser.Get("Ixletor/Detail.aspx?id=" + book.ItemInfoID);
            // Prices show two decimals. The saving is 30 - 12.5 = 17.50.
            Assert.Equal("原价：￥30.00", browser.Text("lbOriginalPrice"));
            Assert.Equal("淘淘二手价：￥12.50　（为您节省了￥17.50）", browser.Text("lbSecondPrice"));
            // Only the OnSale copy counts as stock; the SoldOut one doesn't. The booked count of 2
            // comes from the booking line.
            Assert.Equal("1", browser.Text("lbQuantity"));
            Assert.Equal("2", browser.Text("lbBookedQuantity"));
            // With no Remarks set, the remarks label shows its placeholder text.
            Assert.Equal(new[] { "9787111", "张三", "科学出版社", "第二版", "暂无" }, new[] { "lbISBN", "lbAuthor", "lbPublisher", "lbVersion", "lbRemarks" }.Select(browser.Text));
            Assert.Contains("EnoughInventory", browser.Html);

            ItemInfo goods = Data.Add(new ItemInfo { ItemName = "电扇", CategoryID = category.CategoryID, ISBN = "SecondHand Item", OriginalPrice = 50m, FirstPrice = 50m, SecondPrice = 50m, Type = (int)ItemInfoType.SecondItem, Remarks = "九成新" });
            browser.Get("Ixletor/Detail.aspx?id=" + goods.ItemInfoID);
            // Original and second price are both 50, and no saving part appears after the price.
            Assert.Equal("淘淘二手价：￥50.00", browser.Text("lbSecondPrice"));
            Assert.DoesNotContain("tblBookInfo", browser.Html);
            // No Item rows exist for the goods, so the no-stock marker is shown.
            Assert.Contains("NonInventory", browser.Html);
            Assert.Equal("九成新", browser.Text("lbRemarks"));

            browser.Get("Ixletor/Detail.aspx?id=0");
            // Both ID 0 and an unknown ID redirect to the storefront error page.
            Assert.EndsWith("/Ixletor/Error.aspx", browser.Url.AbsolutePath);
            Assert.Contains("出错了", browser.Html);
            browser.Get("Ixletor/Detail.aspx?id=" + int.MaxValue);
            Assert.EndsWith("/Ixletor/Error.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void LoginSetsTheCookieAndGoesToTheLocalPathAndLogoutClearsItOnThePage()
        {
            User user = Data.User("登录");
            ItemInfo info = Data.ItemInfo(Data.Category("登录").CategoryID, Data.Unique("登录书"), ItemInfoType.SecondBook);
            Browser wrong = LoggedIn(new User { AccountName = user.AccountName, AccountPassword = "wrong" });
            // A wrong password leaves the login page shown, with its forgotten-password link, and
            // sets no cookie.
            Assert.Contains("lbForgetPwd", wrong.Html);
            Assert.Null(LoginCookie(wrong));

            Browser browser = LoggedIn(user, path: "list.aspx?id=1");
            // The relative path is taken under /Ixletor/ and keeps its query.
            Assert.Equal("/Ixletor/list.aspx?id=1", browser.Url.PathAndQuery);
            Assert.Equal(user.UserName, browser.Text("lbUserName"));
            // Expires of DateTime.MinValue means the cookie has no expiry and lasts for the
            // browser session, since remember was not checked.
            Assert.True(LoginCookie(browser).Expires == DateTime.MinValue);

            browser.Get("Ixletor/Detail.aspx?id=" + info.ItemInfoID);
            // The master page's logout link posts back and returns to the same page, query
            // included, with the cookie removed.
            browser.PostBack("ctl00$LinkButton1");
            Assert.Equal("/Ixletor/Detail.aspx?id=" + info.ItemInfoID, browser.Url.PathAndQuery);
            Assert.Null(LoginCookie(browser));
            Assert.Contains("LoginHref", browser.Html);

            browser = LoggedIn(user, remember: true, path: "http://evil.example/");
            // An absolute URL as the path is not followed; login lands on the home page instead.
            Assert.EndsWith("/Ixletor/Default.aspx", browser.Url.AbsolutePath);
            // A remembered login sets an expiry more than six days ahead.
            Assert.True(LoginCookie(browser).Expires > DateTime.Now.AddDays(6));
        }

        [Fact]
        public void RegisterSendsEveryRequestToTheSiteRoot()
        {
            // Redirects are not followed, so the 302 itself can be checked.
            Browser browser = new Browser(followRedirects: false);
            var response = browser.Get("Ixletor/Register.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Location may be relative, so it is resolved against the base address before
            // comparing.
            Assert.Equal("/", new Uri(new Uri(Browser.BaseUrl), response.Headers.Location).AbsolutePath);
        }

        [Fact]
        public void MyAccountShowsAndSavesDetailsAndListsBookingsAndItems()
        {
            Browser anonymous = new Browser();
            anonymous.Get("Ixletor/MyIxletor.aspx");
            // Without login the account page sends the visitor to the home page.
            Assert.EndsWith("/Ixletor/Default.aspx", anonymous.Url.AbsolutePath);

            User user = Data.User("我的");
            User buyer = Data.User();
            ItemInfo info = Data.ItemInfo(Data.Category("我的").CategoryID, Data.Unique("寄卖书"), ItemInfoType.SecondBook, 12m);
            Data.Item(info.ItemInfoID, user.UserID, ItemStatusEnum.SoldOut);
            Order order = Data.Add(new Order { UserID = user.UserID, OrderDate = DateTime.Now });
            // The buyer's item sits in the user's order at price 9, shown as "￥9.00" in the order
            // list.
            Data.Add(new Item { ItemInfoID = info.ItemInfoID, UserID = buyer.UserID, OrderID = order.OrderID, Status = (int)ItemStatusEnum.InOrder, Price = 9m, AddTime = DateTime.Now, ProcessDate = DateTime.Now });
            Booking booking = Data.Add(new Booking { UserID = user.UserID, Addtime = DateTime.Now, Remarks = "下午取" });
            Data.Add(new Booking_ItemInfo { BookingID = booking.ID, ItemInfoID = info.ItemInfoID, Quantity = 3 });

            Browser browser = LoggedIn(user, path: "MyIxletor.aspx");
            Assert.Equal(user.UserID.ToString(), browser.Text("lbUserID"));
            Assert.Contains("value=\"" + user.UserName + "\"", browser.Html);
            Assert.Contains("已卖出，未还款", browser.Html);
            // The item name appears twice in total across the account page's lists.
            Assert.Equal(2, Regex.Matches(browser.Html, info.ItemName).Count);
            Assert.Contains("￥9.00", browser.Html);
            Assert.Contains("未处理新预约", browser.Html);

            browser.Post(new Dictionary<string, string> { { Content + "tbPhone", "13900000000" }, { Content + "tbOldPassword", "wrong" }, { Content + "tbNewPassword", "new" }, { Content + "tbReNewPassword", "new" } }, Content + "btnUserDetailSubmit");
            // A wrong old password still saves the phone but leaves the password unchanged, as the
            // database check below confirms.
            Assert.Equal("资料已修改，密码未修改：原密码错误或两次输入的新密码不一致", browser.Text("lbNotice"));
            browser.Post(new Dictionary<string, string> { { Content + "tbOldPassword", "pw" }, { Content + "tbNewPassword", "new" }, { Content + "tbReNewPassword", "other" } }, Content + "btnUserDetailSubmit");
            // A new password that doesn't match its confirmation is rejected with the same notice.
            Assert.Equal("资料已修改，密码未修改：原密码错误或两次输入的新密码不一致", browser.Text("lbNotice"));
            using (BraviRaDataContext db = new BraviRaDataContext())
            {
                User saved = db.Users.Single(u => u.UserID == user.UserID);
                Assert.Equal("13900000000", saved.Phone);
                Assert.Equal("pw", saved.AccountPassword);
            }
            browser.Post(new Dictionary<string, string> { { Content + "tbOldPassword", "pw" }, { Content + "tbNewPassword", "new" }, { Content + "tbReNewPassword", "new" } }, Content + "btnUserDetailSubmit");
            Assert.Equal("修改成功", browser.Text("lbNotice"));
            using (BraviRaDataContext db = new BraviRaDataContext())
                Assert.Equal("new", db.Users.Single(u => u.UserID == user.UserID).AccountPassword);

            // Finds the postback target of the first link whose control ID ends in lbtnDetail and
            // posts back to open the booking details.
            browser.PostBack(Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*lbtnDetail)&#39;").Groups[1].Value);
            // The total is Quantity 3 × SecondPrice 12 = 36.00.
            Assert.Equal("￥36.00", browser.Text("lbBookingTotalPrice"));
            Assert.Equal("下午取", browser.Text("lbBookingRemark"));
        }

        [Fact]
        public void TestUCPutsItsTextIntoThePagesLabel()
        {
            Browser browser = new Browser();
            browser.Get("TestUCExample.aspx");
            // The user control's textbox and button are named under its TestUC1 container.
            browser.Post(new Dictionary<string, string> { { "TestUC1$tb1", "你好" } }, "TestUC1$Button1");
            Assert.Equal("你好", browser.Text("Label1"));
        }
    }
}
