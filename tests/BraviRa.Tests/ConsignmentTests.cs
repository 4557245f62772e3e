/*
 * Drives the admin consignment pages. It searches the catalogue of item descriptions and adds or
 * edits a description with its default prices. It runs the intake wizard that takes goods in from
 * a seller, and the return page that hands back unsold items and pays for sold ones. PickSeller
 * does the seller step for both wizards: it searches by student number, picks the user and moves
 * the wizard on. Query reads results back from the database in a new data context to check them
 * alongside the page HTML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BraviRa.BLL;
using BraviRa.Models;
using Xunit;
using static BraviRa.Tests.Browser;

namespace BraviRa.Tests
{
    public class ConsignmentTests
    {
        /// <summary>
        /// Name prefixes for the content placeholder, then the wizard inside it, then the user
        /// picker control inside the wizard.
        /// </summary>
        private const string Content = "ctl00$ContentPlaceHolder1$", Wizard = Content + "Wizard1$", Picker = Wizard + "QuickAddandSelectUser1$";

        /// <summary>
        /// The wizard must be on its seller step. The search by student number must list
        /// "name（number）", and picking the user's ID must show that user as selected before Next is
        /// pressed.
        /// </summary>
        private static void PickSeller(Browser browser, User seller)
        {
            browser.PostBack(Picker + "tbUserSearch", Form(Picker, "tbUserSearch", seller.StudentsNo));
            Assert.Contains(seller.UserName + "（" + seller.StudentsNo + "）", browser.Html);
            browser.PostBack(Picker + "UserRadioList", Form(Picker, "UserRadioList", seller.UserID.ToString()));
            Assert.Contains("已选用户<span class='KeyWord'>" + seller.UserName, browser.Html);
            browser.Post(new Dictionary<string, string>(), browser.NameOfInputWithValue("Next"));
        }

        /// <summary>
        /// Runs one read in a fresh data context and disposes of it, so each read sees the database
        /// as it is now rather than entities tracked earlier.
        /// </summary>
        private static T Query<T>(System.Func<BraviRaDataContext, T> get)
        {
            using (BraviRaDataContext db = new BraviRaDataContext())
                return get(db);
        }

        [Fact]
        public void CatalogueIsSearchedByKeywordAndByCategory()
        {
            string word = Data.Unique("目录");
            Category category = Data.Category("目录");
            ItemInfo info = Data.ItemInfo(category.CategoryID, word + "书", ItemInfoType.SecondBook);
            Data.Item(info.ItemInfoID, Data.User().UserID, ItemStatusEnum.OnSale);

            Browser browser = new Browser();
            browser.Get("Admin/ItemInfoManage.aspx");
            browser.Post(Form(Content, "tbItemInfoSearch", word), Content + "btnSearch");
            Assert.Contains("<td>" + info.ItemName + "</td>", browser.Html);
            Assert.Contains("<td>" + category.CategoryName + "</td>", browser.Html);
            // The count column shows 1 for the single on-sale copy added above.
            Assert.Contains("<td>1</td>", browser.Html);

            browser.Click("按分类查找");
            browser.PostBack(Content + "CateList", Form(Content, "CateList", category.CategoryID.ToString()));
            Assert.Contains("<td>" + info.ItemName + "</td>", browser.Html);
            browser.Click("添加商品详细");
            // The add link leads to the description detail page.
            Assert.EndsWith("/Admin/ItemInfoDetail.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void DescriptionDetailAddsShowsAndSavesAndListsItsCopies()
        {
            Category category = Data.Category("详细");
            Browser browser = new Browser();
            browser.Get("Admin/ItemInfoDetail.aspx");
            // Without a category and an original price, the submit is refused with the
            // required-fields notice.
            browser.Post(Form(Content, "tbItemName", "数据结构", "tbISBN", "978"), Content + "btnSubmit");
            Assert.Equal("必须输入书名、原价和分类", browser.Text("lbNotice"));
            string name = Data.Unique("数据结构");
            browser.Post(Form(Content, "tbItemName", name, "tbISBN", "978", "CateList", category.CategoryID.ToString(), "tbOriginalPrice", "40"), Content + "btnSubmit");
            Assert.Equal("添加商品详细成功，现在可以继续添加新商品详细", browser.Text("lbNotice"));
            // After the add, the page keeps the new record, so this submit edits it rather than
            // adding another.
            browser.Post(Form(Content, "tbVersion", "第二版"), Content + "btnSubmit");
            Assert.Equal("修改成功", browser.Text("lbNotice"));
            ItemInfo added = Query(db => db.ItemInfos.Single(i => i.ItemName == name));
            Assert.Equal("第二版", added.Version);
            // First and second prices come from the original price of 40 times the site's default
            // rates.
            Assert.Equal(40m * SysInfoHandler.GetDefaultFirstPriceRate(), added.FirstPrice);
            Assert.Equal(40m * SysInfoHandler.GetDefaultSecondPriceRate(), added.SecondPrice);

            Item copy = Data.Item(added.ItemInfoID, Data.User().UserID, ItemStatusEnum.OnSale);
            browser.Get("Admin/ItemInfoDetail.aspx?id=" + added.ItemInfoID);
            Assert.Contains("value=\"" + name + "\"", browser.Html);
            browser.Post(Form(Content, "tbAuthor", "严蔚敏"), Content + "btnSubmit");
            Assert.Equal("修改成功", browser.Text("lbNotice"));
            Assert.Equal("严蔚敏", Query(db => db.ItemInfos.Single(i => i.ItemInfoID == added.ItemInfoID).Author));
            browser.Click("在库物品");
            // The stock link lists the copies of this description, including the one added above.
            Assert.Contains("<td>" + copy.ItemID + "</td>", browser.Html);

            // An ID with no description sends the browser to the error page.
            browser.Get("Admin/ItemInfoDetail.aspx?id=" + int.MaxValue);
            Assert.EndsWith("/Admin/Error.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void TakingItemsInPicksTheSellerAndDescriptionAndAddsPricedItems()
        {
            User seller = Data.User("卖家");
            Category category = Data.Category("收货");
            string word = Data.Unique("收");
            Browser browser = new Browser();
            browser.Get("Admin/ProcessAddItem.aspx");
            // Before any search, the first radio choice is the site's anonymous user.
            Assert.Matches("UserRadioList_0\"[^>]*value=\"" + SysInfoHandler.GetSysInfo().AnonymousUserID + "\"", browser.Html);
            browser.Click("快速添加用户");
            string quick = Data.Unique("快");
            Dictionary<string, string> quickForm = Form(Picker, "tbUserName", quick, "tbStudentNo", Data.Unique("q"), "tbPhone", "135");
            browser.Post(quickForm, Picker + "btnAddUser");
            Assert.Contains("已选用户<span class='KeyWord'>" + quick, browser.Html);
            // Posting the same quick-add form again is refused, because that user now exists.
            browser.Post(quickForm, Picker + "btnAddUser");
            Assert.Equal("添加失败：该用户已存在，请查找用户", browser.Text("lbAddNotice"));
            PickSeller(browser, seller);

            // An unknown word finds nothing. A description is then added from the book fields and
            // becomes the selected one.
            browser.Post(Form(Wizard, "tbSearch", word), Wizard + "btnSearch");
            Assert.Equal("没有找到相关信息，请添加。", browser.Text("lbNoticeItemInfo"));
            browser.Post(Form(Wizard, "tbBookName", word + "上册", "CateBookList", category.CategoryID.ToString(), "tbISBN", "978", "tbBookOriginalPrice", "40"), Wizard + "btnAddBookInfo");
            Assert.Equal("新的商品信息已经添加，并被选中。", browser.Text("lbNoticeItemInfo"));
            browser.Post(new Dictionary<string, string>(), browser.NameOfInputWithValue("Next"));
            browser.Post(Form(Wizard, "tbItemRemarks", "有笔记"), Wizard + "btnAddItem");
            // The new item's ID is read from the page label. Its price and cost are 40 times the
            // default second-hand rate and the default paid-back rate.
            Item book = Query(db => db.Items.Single(i => i.ItemID == int.Parse(browser.Text("lbNewItemID"))));
            Assert.Equal(seller.UserID, book.UserID);
            Assert.Equal(40m * SysInfoHandler.GetDefaultSecondPriceRate(), book.Price);
            Assert.Equal(40m * SysInfoHandler.GetDefaultPaidBackPriceRate(), book.CostPrice);

            Data.ItemInfo(category.CategoryID, word + "下册", ItemInfoType.SecondBook);
            // btnReAdd starts another item. The second volume sharing the word was added just
            // before, so searches for the word are now ambiguous.
            browser.Post(new Dictionary<string, string>(), Wizard + "btnReAdd");
            browser.Post(Form(Wizard, "tbSearch", word + "上"), Wizard + "btnSearch");
            // A search that matches one description selects it straight away.
            Assert.Equal("商品信息已选择", browser.Text("lbNoticeItemInfo"));
            // The bare word matches both volumes, so the choice is made from the radio list, which
            // stores it in the hidden field.
            browser.Post(Form(Wizard, "tbSearch", word), Wizard + "btnSearch");
            ItemInfo second = Query(db => db.ItemInfos.Single(i => i.ItemName == word + "下册"));
            browser.PostBack(Wizard + "rblSearchItemInfoList", Form(Wizard, "rblSearchItemInfoList", second.ItemInfoID.ToString()));
            Assert.Equal(second.ItemInfoID.ToString(), browser.Fields()[Content + "hfItemInfoID"]);
            // After an empty search and Next, the add button is expected to be disabled.
            browser.Post(Form(Wizard, "tbSearch", ""), Wizard + "btnSearch");
            browser.Post(new Dictionary<string, string>(), browser.NameOfInputWithValue("Next"));
            Assert.Matches("name=\"" + Regex.Escape(Wizard) + "btnAddItem\"[^>]*disabled", browser.Html);
            browser.Post(new Dictionary<string, string>(), browser.NameOfInputWithValue("Previous"));

            // Switches to the goods form to add a non-book description.
            browser.Click("物品");
            browser.Post(Form(Wizard, "tbItemName", word + "台灯", "CateItemList", category.CategoryID.ToString(), "tbItemOriginalPrice", "25"), Wizard + "btnAddItemInfo");
            browser.Post(new Dictionary<string, string>(), browser.NameOfInputWithValue("Next"));
            browser.Post(new Dictionary<string, string>(), Wizard + "btnAddItem");
            int goodsID = int.Parse(browser.Text("lbNewItemID"));
            // For this goods item, the price equals the entered original price of 25.
            Assert.Equal(25m, Query(db => db.Items.Single(i => i.ItemID == goodsID).Price));
            // Rollback is expected to remove both the item and the description just added, and to
            // leave a step without the remarks box.
            browser.Post(new Dictionary<string, string>(), Wizard + "btnRollBack");
            Assert.False(Query(db => db.Items.Any(i => i.ItemID == goodsID) || db.ItemInfos.Any(i => i.ItemName == word + "台灯")));
            Assert.DoesNotContain("tbItemRemarks", browser.Html);
        }

        [Fact]
        public void ReturningItemsGivesBackCheckedOnSaleOnesAndPaysForSoldOnes()
        {
            User seller = Data.User("退货");
            ItemInfo info = Data.ItemInfo(Data.Category("退货").CategoryID, "旧书", ItemInfoType.SecondBook);
            Item back = Data.Item(info.ItemInfoID, seller.UserID, ItemStatusEnum.OnSale);
            Item stays = Data.Item(info.ItemInfoID, seller.UserID, ItemStatusEnum.OnSale);
            // Sold at 30 with a cost of 20, so 20 is owed to the seller.
            Item sold = Data.Item(info.ItemInfoID, seller.UserID, ItemStatusEnum.SoldOut, 30m, 20m);

            Browser browser = new Browser();
            browser.Get("Admin/ProcessReturnItem.aspx");
            PickSeller(browser, seller);
            Assert.Equal("￥20.00", browser.Text("lbMoneyToReturn"));
            // The sold item's row has its checkbox disabled. The pattern reads the checkbox on one
            // line and the item ID label on the next.
            Assert.Contains("disabled", Regex.Match(browser.Html, "CheckBoxSelect\"[^\n]*\n[^\n]*LabelItemID[^>]*>" + sold.ItemID + "<").Value);
            // Captures the checkbox name in back's row the same way, so only that item is posted
            // as ticked.
            string box = Regex.Match(browser.Html, "name=\"([^\"]*CheckBoxSelect)\"[^\n]*\n[^\n]*LabelItemID[^>]*>" + back.ItemID + "<").Groups[1].Value;

            browser.Post(new Dictionary<string, string> { { box, "on" } }, Wizard + "btnReturnSelectedOnSaleItems");
            Assert.Contains("未卖出，已退还", browser.Html);
            // Paying out for all sold items brings the amount owed down to 0.00.
            browser.Post(new Dictionary<string, string>(), Wizard + "btnReturnAllMoneyForSoldItems");
            Assert.Equal("￥0.00", browser.Text("lbMoneyToReturn"));
            Dictionary<int, int> status = Query(db => db.Items.Where(i => i.UserID == seller.UserID).ToDictionary(i => i.ItemID, i => i.Status));
            // back is returned, stays remains on sale because it was not ticked, and sold is
            // marked as paid back.
            Assert.Equal(new[] { ItemStatusEnum.GivenItemBack, ItemStatusEnum.OnSale, ItemStatusEnum.PaidMoneyBack }.Select(s => (int)s), new[] { status[back.ItemID], status[stays.ItemID], status[sold.ItemID] });
        }
    }
}
