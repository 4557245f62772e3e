/*
 * Calls the business handlers directly, without pages, and checks what they return and the rows
 * they leave in the database. The areas covered are bug reports, the RSS feed, moving items into
 * an order, catalogue search under a category, description pricing, the category tree, user
 * registration, statistics and site settings. Rows are seeded through the Data helpers. Reload
 * reads them back in a separate data context, so the assertions see what the handlers wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraviRa.BLL;
using BraviRa.Components;
using BraviRa.Models;
using Xunit;

namespace BraviRa.Tests
{
    public class HandlerTests
    {
        private static T Reload<T>(Func<BraviRaDataContext, T> get)
        {
            using (BraviRaDataContext db = new BraviRaDataContext())
                return get(db);
        }

        [Fact]
        public void BugInsertResetsTheFlagsAndUpdateCopiesThem()
        {
            BugHandler handler = new BugHandler();
            BugReport bug = new BugReport { BugContent = "页面出错", IsChecked = true, IsSolved = true };
            handler.InsertNewBug(bug);
            // InsertNewBug fills in bug.id, and the stored row has both flags cleared even though
            // the object set them to true.
            BugReport stored = Reload(db => db.BugReports.Single(b => b.id == bug.id));
            Assert.False(stored.IsChecked);
            Assert.False(stored.IsSolved);

            // UpdateBug takes the content and both flags from a new object that shares only the
            // ID.
            new BugHandler().UpdateBug(new BugReport { id = bug.id, BugContent = "已修复", IsChecked = true, IsSolved = false });
            stored = Reload(db => db.BugReports.Single(b => b.id == bug.id));
            Assert.Equal("已修复", stored.BugContent);
            Assert.True(stored.IsChecked);
            Assert.False(stored.IsSolved);
        }

        [Fact]
        public void RssFeedWritesAnRssDocumentWithItsItems()
        {
            string rss = new RssFeed().OutputRss();
            Assert.Contains("<rss", rss);
            Assert.Contains("<title>title2</title>", rss);
        }

        [Fact]
        public void AddtoOrderMovesOnlyOnSaleItemsAndTotalsTheirPrices()
        {
            User buyer = Data.User();
            ItemInfo info = Data.ItemInfo(Data.Category("订单").CategoryID, "笔记本", ItemInfoType.SecondItem);
            Order order = Data.Add(new Order { UserID = buyer.UserID, OrderDate = DateTime.Now });
            int a = Data.Item(info.ItemInfoID, buyer.UserID, ItemStatusEnum.OnSale, 10m).ItemID;
            int b = Data.Item(info.ItemInfoID, buyer.UserID, ItemStatusEnum.OnSale, 15m).ItemID;
            int sold = Data.Item(info.ItemInfoID, buyer.UserID, ItemStatusEnum.SoldOut, 7m).ItemID;

            // a and b give 10 + 15 = 25. The sold item, the repeated a and ID 0 add nothing.
            Assert.Equal(25m, new ItemHandler().AddtoOrder(new List<int> { a, b, sold, a, 0 }, order.OrderID));

            Dictionary<int, Item> items = Reload(db => db.Items.Where(i => i.ItemInfoID == info.ItemInfoID).ToDictionary(i => i.ItemID));
            Assert.Equal((int)ItemStatusEnum.InOrder, items[a].Status);
            Assert.Equal(order.OrderID, items[b].OrderID);
            Assert.Equal((int)ItemStatusEnum.SoldOut, items[sold].Status);
            // The sold item keeps its status and is not attached to the order.
            Assert.Null(items[sold].OrderID);
        }

        [Fact]
        public void SearchTakesTheCategoryAndItsChildrenListsBooksWithoutStockAndGoodsOnlyOnSale()
        {
            User seller = Data.User();
            string word = Data.Unique("词");
            Category parent = Data.Category("父");
            Category child = Data.Category("子", parent.CategoryID);
            Category grandchild = Data.Category("孙", child.CategoryID);
            Category other = Data.Category("其他");
            Data.ItemInfo(child.CategoryID, word + "书", ItemInfoType.SecondBook);
            ItemInfo goods = Data.ItemInfo(parent.CategoryID, word + "在售物品", ItemInfoType.SecondItem);
            Data.Item(goods.ItemInfoID, seller.UserID, ItemStatusEnum.OnSale);
            ItemInfo soldGoods = Data.ItemInfo(parent.CategoryID, word + "已售物品", ItemInfoType.SecondItem);
            Data.Item(soldGoods.ItemInfoID, seller.UserID, ItemStatusEnum.SoldOut);
            Data.ItemInfo(grandchild.CategoryID, word + "孙书", ItemInfoType.SecondBook);
            Data.ItemInfo(other.CategoryID, word + "别书", ItemInfoType.SecondBook);

            int count;
            // Under parent, only parent and its direct children are searched: the grandchild's and
            // other's books are missing. The child's book is listed with no copies, the on-sale
            // goods with Quantity 1, and the sold-out goods are left out.
            List<ItemInfoInIxletorModel> found = new ItemInfoHandler().Search(parent.CategoryID, word, 0, 0, out count).ToList();
            Assert.Equal(new[] { word + "书", word + "在售物品" }, found.Select(i => i.ItemInfoName));
            Assert.Equal(2, count);
            Assert.Equal(1, found[1].Quantity);

            // Passing 1 as the last argument returns one result, while count still totals both
            // matches.
            Assert.Single(new ItemInfoHandler().Search(parent.CategoryID, word, 0, 1, out count));
            Assert.Equal(2, count);

            // Category 0 searches every category, adding the grandchild's and other's books for 4.
            // The sold-out goods are still excluded.
            new ItemInfoHandler().Search(0, word, 0, 0, out count);
            Assert.Equal(4, count);
        }

        [Fact]
        public void InsertItemInfoPricesFromTheSiteRatesAndRefusesMissingFields()
        {
            SysInfo rates = SysInfoHandler.GetSysInfo();
            int categoryID = Data.Category("定价").CategoryID;
            ItemInfoHandler handler = new ItemInfoHandler();
            // FirstPrice comes from 40 times the default first rate, while the given SecondPrice
            // of 7 is kept.
            int id = handler.InsertItemInfo(new ItemInfo { ItemName = "概率论", ISBN = "9787", CategoryID = categoryID, OriginalPrice = 40m, SecondPrice = 7m });
            ItemInfo stored = Reload(db => db.ItemInfos.Single(i => i.ItemInfoID == id));
            Assert.Equal(40m * rates.DefaultFirstPriceRate, stored.FirstPrice);
            Assert.Equal(7m, stored.SecondPrice);

            // An empty name, an empty ISBN, category 0 or a zero price each make InsertItemInfo
            // return 0.
            Assert.Equal(0, handler.InsertItemInfo(new ItemInfo { ItemName = "", ISBN = "1", CategoryID = categoryID, OriginalPrice = 1m }));
            Assert.Equal(0, handler.InsertItemInfo(new ItemInfo { ItemName = "a", ISBN = "", CategoryID = categoryID, OriginalPrice = 1m }));
            Assert.Equal(0, handler.InsertItemInfo(new ItemInfo { ItemName = "a", ISBN = "1", CategoryID = 0, OriginalPrice = 1m }));
            Assert.Equal(0, handler.InsertItemInfo(new ItemInfo { ItemName = "a", ISBN = "1", CategoryID = categoryID, OriginalPrice = 0m }));
        }

        [Fact]
        public void CategoryTreeIsOrderedAndIndentedAndRefusesDuplicatesAndParentDeletes()
        {
            CategoryHandler handler = new CategoryHandler();
            Category root = new Category { CategoryName = Data.Unique("根"), OrderIndex = 1 };
            // AddCategory returns the new ID. The children are then stored directly with
            // OrderIndex 2, 1 and unset.
            int rootID = handler.AddCategory(root);
            Category b = Data.Add(new Category { CategoryName = Data.Unique("B"), ParentID = rootID, OrderIndex = 2 });
            Category a = Data.Add(new Category { CategoryName = Data.Unique("A"), ParentID = rootID, OrderIndex = 1 });
            Category c = Data.Add(new Category { CategoryName = Data.Unique("C"), ParentID = rootID });
            Category g = Data.Add(new Category { CategoryName = Data.Unique("G"), ParentID = a.CategoryID });

            List<string> names = new CategoryHandler().BindToList(false).Select(x => x.CategoryName).ToList();
            int at = names.IndexOf(root.CategoryName);
            // Within a parent the order follows OrderIndex, and c, with none set, comes last. A
            // grandchild sits directly under its parent, with one more full-width space per level.
            Assert.Equal(new[] { root.CategoryName, "　|--" + a.CategoryName, "　　|--" + g.CategoryName, "　|--" + b.CategoryName, "　|--" + c.CategoryName },
                names.Skip(at).Take(5));
            // Passing true puts a RootCate entry first.
            Assert.Equal("RootCate", new CategoryHandler().BindToList(true)[0].CategoryName);

            // A duplicate name is refused with 0, and so is deleting a category that still has
            // children.
            Assert.Equal(0, new CategoryHandler().AddCategory(new Category { CategoryName = root.CategoryName }));
            Assert.Equal(0, new CategoryHandler().DelCategory(rootID));
            // Deleting a leaf returns its ID. After that the category no longer exists, and a
            // second delete returns 0.
            Assert.Equal(c.CategoryID, new CategoryHandler().DelCategory(c.CategoryID));
            Assert.False(new CategoryHandler().ifSelfExists(c.CategoryID));
            Assert.Equal(0, new CategoryHandler().DelCategory(c.CategoryID));

            // Building the indented list and then adding through the same handler must not write
            // indent prefixes back into stored names; a keeps its plain name.
            CategoryHandler listing = new CategoryHandler();
            listing.BindToList(false);
            listing.AddCategory(new Category { CategoryName = Data.Unique("新"), ParentID = rootID });
            Assert.Equal(a.CategoryName, Reload(db => db.Categories.Single(x => x.CategoryID == a.CategoryID).CategoryName));
        }

        [Fact]
        public void InsertUserRefusesATakenAccountAndForeRegisterFillsAnEmptyAccount()
        {
            UserHandler handler = new UserHandler();
            User taken = Data.User();
            // Reusing an existing account name returns 0.
            Assert.Equal(0, handler.InsertUser(new User { AccountName = taken.AccountName, UserName = "x", StudentsNo = "y" }));

            // A walk-in user has an empty account name. ForeRegisterUser with the same name and
            // student number fills in that row rather than adding one, and returns its ID.
            User walkIn = Data.Add(new User { UserName = Data.Unique("张"), StudentsNo = Data.Unique("2024"), Phone = "138", AccountName = "", RegisterDate = DateTime.Now });
            string account = Data.Unique("zhang");
            int id = new UserHandler().ForeRegisterUser(new User { AccountName = account, AccountPassword = "pw", UserName = walkIn.UserName, StudentsNo = walkIn.StudentsNo, Phone = "138" });
            Assert.Equal(walkIn.UserID, id);
            Assert.Equal(account, Reload(db => db.Users.Single(u => u.UserID == id).AccountName));
        }

        [Fact]
        public void StatisticsCountWithinInclusiveDateBoundsAndFigureTheMoney()
        {
            // A far-future instant keeps these rows apart from other data, so counts at this exact
            // time are known.
            DateTime day = new DateTime(2091, 3, 4, 5, 6, 7);
            User user = Data.Add(new User { UserName = Data.Unique("统计"), AccountName = Data.Unique("s"), RegisterDate = day });
            StatisticHandler handler = new StatisticHandler();
            // Bounds are inclusive: the same instant as start and end counts the user, a start one
            // second later excludes it, and null leaves the end open.
            Assert.Equal(1, handler.GetUserRegisterCount(day, day));
            Assert.Equal(0, handler.GetUserRegisterCount(day.AddSeconds(1), null));

            Order order = Data.Add(new Order { UserID = user.UserID, Status = (int)OrderStatusEnum.MoneyReceived, OrderDate = day, ProcessDate = day });
            Data.Add(new Booking { UserID = user.UserID, Addtime = day });
            Assert.Equal(1, handler.GetOrderCount(day, day));
            Assert.Equal(1, handler.GetBookingCount(day, null));

            ItemInfo info = Data.ItemInfo(Data.Category("统计").CategoryID, "教材", ItemInfoType.SecondBook);
            Data.Add(new Item { ItemInfoID = info.ItemInfoID, UserID = user.UserID, OrderID = order.OrderID, Status = (int)ItemStatusEnum.SoldOut, Price = 10m, CostPrice = 6m, AddTime = day, ProcessDate = day });
            decimal returned, toReturn, cost, revenue, income;
            handler.GetMoneyStatistic(day, out returned, out toReturn, out cost, out revenue, out income);
            // One sold item at price 10 and cost 6. Nothing is paid back yet, 6 is owed, cost is
            // 6, income is 10 and revenue is 10 - 6 = 4.
            Assert.Equal(new[] { 0m, 6m, 6m, 4m, 10m }, new[] { returned, toReturn, cost, revenue, income });

            Data.Add(new Item { ItemInfoID = info.ItemInfoID, UserID = user.UserID, OrderID = order.OrderID, Status = (int)ItemStatusEnum.PaidMoneyBack, Price = 30m, CostPrice = 20m, AddTime = day, ProcessDate = day });
            handler.GetMoneyStatistic(day, out returned, out toReturn, out cost, out revenue, out income);
            // The paid-back item at 30 and 20 adds 20 returned and 30 income. Cost becomes 20 + 6
            // = 26 and revenue 40 - 26 = 14.
            Assert.Equal(new[] { 20m, 6m, 26m, 14m, 40m }, new[] { returned, toReturn, cost, revenue, income });
        }

        [Fact]
        public void UpdateSysInfoReportsAnUnknownAnonymousUser()
        {
            SysInfo current = SysInfoHandler.GetSysInfo();
            int anonymous = current.AnonymousUserID;
            // An ID that no user has makes UpdateSysInfo return false. Putting the old ID back
            // succeeds and leaves the settings as they were.
            current.AnonymousUserID = int.MaxValue;
            Assert.False(SysInfoHandler.UpdateSysInfo(current));
            current.AnonymousUserID = anonymous;
            Assert.True(SysInfoHandler.UpdateSysInfo(current));
        }
    }
}
